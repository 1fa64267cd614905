/*
 * Lets the mouse drag the object it sits on from cell to cell.
 */
using UnityEngine;

public class ObjectDrag : MonoBehaviour
{
    private Vector3 offset;

    void OnMouseDown()
    {
        // The offset between the object and the ray hit at press time keeps the grab point under
        // the cursor, instead of jumping the object's centre to it.
        offset = transform.position - BuildingSystem.GetMouseWorldPosition();
    }

    void OnMouseDrag()
    {
        Vector3 mousePosition = BuildingSystem.GetMouseWorldPosition() + offset;
        // Only x and z snap to a cell centre; height is kept. The object named ObjectCanvas moves
        // to the same x and z, so its buttons follow the piece.
        transform.position = new Vector3(BuildingSystem.current.SnapCoordinateToGrid(mousePosition).x, transform.position.y, BuildingSystem.current.SnapCoordinateToGrid(mousePosition).z);
        GameObject canvasObject = GameObject.Find("ObjectCanvas");
        canvasObject.transform.position = new Vector3(transform.position.x, canvasObject.transform.position.y, transform.position.z);
    }
}
