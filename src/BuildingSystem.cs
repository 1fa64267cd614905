/*
 * Holds the piece being placed or edited in a static slot shared with the drag, click and button
 * scripts, and carries out the place, rotate, cancel and delete actions on it.
 * InitializeWithObject spawns a new piece into the slot, but only when the slot is empty and no
 * material is selected; PlacedObject fills the slot with a piece already in the scene. Each action
 * reports the piece's pose to the ObjectManager found in Awake and rewrites the save file. Place,
 * cancel and delete empty the slot so another piece can be picked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Tilemaps;


public class BuildingSystem : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the instance that woke last; other scripts reach the grid helpers and the
    /// actions through it.
    /// </summary>
    public static BuildingSystem current;

    public GridLayout gridLayout;
    Grid grid;

    [SerializeField] private Tilemap MainTilemap;
    [SerializeField] private TileBase whiteTile;

    [SerializeField] private List<GameObject> prefabsList;
    [SerializeField] private GameObject objectParent;
    /// <summary>
    /// Static so ObjectDrag and PlacedObject can read and set it without a reference; null while
    /// nothing is held.
    /// </summary>
    public static PlaceableObject objectToPlace;
    /// <summary>
    /// Filled in Awake from prefabsList, keyed by GameObject name; Dictionary.Add throws if two
    /// prefabs share a name.
    /// </summary>
    [SerializeField] private Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

    public static ObjectManager objectManager;

    public bool materialSelected = false;

    [SerializeField] private CameraMovement camMovement;

    [SerializeField] private AudioSource deleteAudio;


    private void Awake()
    {
        // Found by name, so the scene needs a GameObject called ObjectManager carrying that
        // component.
        objectManager = GameObject.Find("ObjectManager").GetComponent<ObjectManager>();
        current = this;
        grid = gridLayout.gameObject.GetComponent<Grid>();
        foreach (GameObject content in prefabsList)
        {
            prefabs.Add(content.name, content);
        }

    }
    private void Update()
    {
    }


    /// <summary>
    /// Casts a ray from the mouse through the main camera and keeps the hit's x and z but the held
    /// piece's current y, so dragging neither lifts nor sinks it. With no hit the result is the
    /// world origin.
    /// </summary>
    public static Vector3 GetMouseWorldPosition()
    {
        RaycastHit hit;
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
        {
            return new Vector3(hit.point.x, objectToPlace.gameObject.transform.position.y, hit.point.z);
        }
        else
        {
            return Vector3.zero;
        }
    }

    /// <summary>
    /// x and z become the centre of the cell holding the point. y is the held piece's height when
    /// one is held, otherwise the cell centre's.
    /// </summary>
    public Vector3 SnapCoordinateToGrid(Vector3 position)
    {
        Vector3Int cellPos = gridLayout.WorldToCell(position);

        if (objectToPlace != null)
        {
            position = new Vector3(grid.GetCellCenterWorld(cellPos).x, objectToPlace.gameObject.transform.position.y, grid.GetCellCenterWorld(cellPos).z);
        }
        else
        {
            position = grid.GetCellCenterWorld(cellPos);
        }

        return position;
    }

    #region Actions
    public void RotateSelected()
    {
        // The slot is kept after rotating, so the piece can still be dragged, placed or cancelled.
        objectToPlace.Rotate();
        objectManager.UpdateDataList(objectToPlace);
        objectManager.SaveBuilding();
    }
    public void CancelSelected()
    {
        // A piece that was never placed has no earlier pose to go back to, so cancelling deletes
        // it. Otherwise its "Object" child returns to the pose recorded at its last place. Either
        // way the save is written again, as a rotate has saved the pose it undoes.
        if (objectToPlace._hasBeenPlacedBefore == false)
        {
            objectToPlace.DeleteObject();
            objectToPlace = null;
        }
        else
        {
            Transform objTransform = objectToPlace.gameObject.transform.Find("Object");
            objTransform.position = objectToPlace._lastPos;
            objTransform.rotation = Quaternion.Euler(objectToPlace._lastRot);
            objectToPlace.Place();
            objectManager.UpdateDataList(objectToPlace);
            objectToPlace = null;
        }
        objectManager.SaveBuilding();

    }

    public void DeleteSelected()
    {
        objectToPlace.DeleteObject();
        objectToPlace = null;
        objectManager.SaveBuilding();
        camMovement.TriggerShake();
        deleteAudio.Play();
    }

    public void PlaceSelected()
    {
        if (objectToPlace != null)
        {

            objectToPlace.Place();
            // The pose is recorded after Place, so a later cancel returns the Object child to
            // exactly this spot.
            objectToPlace._hasBeenPlacedBefore = true;
            Transform objTransform = objectToPlace.gameObject.transform.Find("Object");
            objectToPlace._lastPos = objTransform.position;
            objectToPlace._lastRot = objTransform.rotation.eulerAngles;
            objectManager.UpdateDataList(objectToPlace);
            objectManager.SaveBuilding();
            objectToPlace = null;
        }
    }
    #endregion
    public void InitializeWithObject(GameObject prefab)
    {
        if (objectToPlace == null && !materialSelected)
        {
            // A new piece starts at the centre of the cell that holds the world origin.
            Vector3 position = SnapCoordinateToGrid(Vector3.zero);

            GameObject obj = Instantiate(prefab, position, Quaternion.identity);
            obj.transform.SetParent(objectParent.transform);
            objectToPlace = obj.GetComponent<PlaceableObject>();

            // Dragging goes on the Object child, not the root, the same child whose pose place and
            // cancel record and restore.
            obj.transform.Find("Object").gameObject.AddComponent<ObjectDrag>();
            camMovement.TriggerShake();
        }
    }
}
