/*
 * Clicking a placed piece makes it the held piece, shows its canvas and adds dragging to it. This
 * happens only when no piece is held and no material is selected.
 */
using UnityEngine;

public class PlacedObject : MonoBehaviour
{
    [SerializeField]
    private PlaceableObject parent;
    [SerializeField]
    private GameObject _canvas;

    private void OnMouseDown()
    {
        if (BuildingSystem.objectToPlace == null && !BuildingSystem.current.materialSelected)
        {
            _canvas.SetActive(true);
            BuildingSystem.objectToPlace = parent;
            gameObject.AddComponent<ObjectDrag>();
        }
    }
}
