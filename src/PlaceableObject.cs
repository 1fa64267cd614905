using UnityEngine;

/// <summary>
/// Sits on a piece's root. The "Object" child holds the collider, the renderer and PlacedObject;
/// the "ObjectCanvas" child holds the piece's buttons.
/// </summary>
public class PlaceableObject : MonoBehaviour
{
    /// <summary>
    /// ObjectManager numbers pieces from 0, so -1 matches no entry until it has.
    /// </summary>
    public int id = -1;
    public bool _hasBeenPlacedBefore;
    public Vector3 _lastPos;
    public Vector3 _lastRot;

    /// <summary>
    /// The "Object" child.
    /// </summary>
    public GameObject objectDrag;

    private void Awake()
    {
        objectDrag = transform.Find("Object").gameObject;
    }

    private void Start()
    {
        // A piece that LoadBuilding makes was placed before, so it starts placed.
        if (_hasBeenPlacedBefore)
        {
            Place();
        }
    }

    public void Rotate()
    {
        objectDrag.transform.rotation = Quaternion.Euler(0f, 90f, 0f) * objectDrag.transform.rotation;
    }

    /// <summary>
    /// Stops following the mouse and hides the canvas.
    /// </summary>
    public void Place()
    {
        ObjectDrag drag = objectDrag.GetComponent<ObjectDrag>();
        if (drag != null)
        {
            Destroy(drag);
        }
        transform.Find("ObjectCanvas").gameObject.SetActive(false);
    }

    /// <summary>
    /// Leaves ObjectManager's data as a piece leaving its trigger does, then the scene.
    /// </summary>
    public void DeleteObject()
    {
        BuildingSystem.objectManager.SendMessage("OnTriggerExit", objectDrag.GetComponent<Collider>());
        Destroy(gameObject);
    }
}
