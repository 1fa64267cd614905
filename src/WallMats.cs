/*
 * Clicking this object while the shared static flag is set paints it with Main's selected
 * material, clears the flag, then places its parent placeable object.
 */
using UnityEngine;

public class WallMats : MonoBehaviour
{
    public static bool _canChange;

    private void OnMouseDown()
    {
        if (_canChange == true)
        {
            gameObject.GetComponent<Renderer>().material = Main.Instance._selected;
            _canChange = false;
            BuildingSystem.current.materialSelected = false;


            BuildingSystem.objectToPlace = GetComponentInParent<PlaceableObject>();
            BuildingSystem.current.PlaceSelected();
        }
    }
}
