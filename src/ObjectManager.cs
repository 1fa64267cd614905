/*
 * Tracks the placed pieces inside its trigger volume, with a matching list of save records. It
 * writes and reads those records as JSON in a numbered file under the persistent data path. A
 * piece joins when it stays in the trigger after being placed, or when UpdateDataList meets an id
 * with no record, and leaves when it exits the trigger. Records are matched to pieces by ids this
 * class hands out from a counter. LoadBuilding raises that counter past every loaded id.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectManager : MonoBehaviour
{
    /// <summary>
    /// The pieces this manager tracks. It goes with the scene, so a reloaded scene holds no
    /// destroyed pieces.
    /// </summary>
    [SerializeField] private List<PlaceableObject> _list = new List<PlaceableObject>();

    /// <summary>
    /// One record per tracked piece, looked up by id; this list is what SaveBuilding writes.
    /// </summary>
    [SerializeField] private List<BuildingStructs.ObjectData> _objectDataList = new List<BuildingStructs.ObjectData>();

    /// <summary>
    /// The next id to hand out; it starts at zero each time the scene loads, until LoadBuilding
    /// raises it.
    /// </summary>
    private int id;

    /// <summary>
    /// Picks the save slot: a value of 2 reads and writes savefile2.json.
    /// </summary>
    [SerializeField] private int saveDataid;

    [SerializeField] private Transform buildContainer;

    private void OnTriggerStay(Collider other)
    {
        // OnTriggerStay runs every physics step, so the Contains check stops a piece being added
        // twice. A piece not yet placed once is skipped until PlaceSelected marks it.
        if (other.CompareTag("PlaceableObject") && !_list.Contains(other.GetComponentInParent<PlaceableObject>()))
        {
            if (other.CompareTag("PlaceableObject") && other.GetComponentInParent<PlaceableObject>()._hasBeenPlacedBefore == true)
            {
                PlaceableObject obj = other.GetComponentInParent<PlaceableObject>();
                _list.Add(obj);
                // The "(Clone)" suffix from Instantiate and the " (Instance)" suffix on the
                // material are stripped, so the names match the PrefabHolder lookups in
                // LoadBuilding.
                _objectDataList.Add(new BuildingStructs.ObjectData(id, obj.gameObject.name.Replace("(Clone)", ""), obj.GetComponentInChildren<Renderer>().material.name.Replace(" (Instance)", ""), other.transform.position, other.transform.rotation, obj.transform.position, obj.transform.rotation));
                obj.id = id;
                id++;
            }
        }
    }

    public void UpdateDataList(PlaceableObject obj)
    {
        int objectId = obj.id;

        int index = _objectDataList.FindIndex(data => data.id == objectId);
        Debug.Log(index);

        // With no record for this id, the piece is tracked now and gets the next id, replacing
        // whatever id it held.
        if (index == -1) 
        {
            _list.Add(obj);
            _objectDataList.Add(new BuildingStructs.ObjectData(id, obj.gameObject.name.Replace("(Clone)", ""), obj.GetComponentInChildren<Renderer>().material.name.Replace(" (Instance)", ""), obj.objectDrag.transform.position, obj.objectDrag.transform.rotation, obj.transform.position, obj.transform.rotation));
            obj.id = id;
            id++;
        }
        else
        {
            // The record is edited in a local copy and stored back at the same index.
            BuildingStructs.ObjectData existingData = _objectDataList[index];

            existingData.position = obj.objectDrag.transform.position;
            existingData.rotation = obj.objectDrag.transform.rotation;
            existingData.material = obj.GetComponentInChildren<Renderer>().material.name.Replace(" (Instance)", "");
            existingData.parentPosition = obj.transform.position;
            existingData.parentRotation = obj.transform.rotation;

            _objectDataList[index] = existingData;
        }
    }


    public void ClearBuilding()
    {
        // Destroys every tracked piece and empties both lists; untracked pieces and the id counter
        // are left as they are.
        foreach (PlaceableObject obj in _list)
        {
            Destroy(obj.gameObject);
        }
        _list.Clear();
        _objectDataList.Clear();
    }


    public void SaveBuilding()
    {
        BuildingStructs.SaveData data = new BuildingStructs.SaveData(_objectDataList);

        string jsonString = JsonUtility.ToJson(data, true);
        // The whole file is rewritten on every save.
        string filePath = System.IO.Path.Combine(Application.persistentDataPath, $"savefile{saveDataid}.json");

        System.IO.File.WriteAllText(filePath, jsonString);
        Debug.Log("Guardado en: " + filePath);
    }

    [ContextMenu("Load Building")]
    public void LoadBuilding()
    {
        // ReadAllText throws if the file is missing, so the file is read before the scene is
        // cleared, and the scene is cleared so loaded pieces don't duplicate.
        string filePath = System.IO.Path.Combine(Application.persistentDataPath, $"savefile{saveDataid}.json");
        string jsonString = System.IO.File.ReadAllText(filePath);
        ClearBuilding();

        BuildingStructs.SaveData data = JsonUtility.FromJson<BuildingStructs.SaveData>(jsonString);

        foreach (BuildingStructs.ObjectData objectData in data.objectDataList)
        {
            // The prefab spawns at the child's saved pose; the root and the drag child then get
            // their own saved poses further down.
            GameObject go = Instantiate(PrefabHolder.Instance.GetPrefab(objectData.name), objectData.position, objectData.rotation);

            // A material name that PrefabHolder doesn't know leaves the prefab's own material.
            if (PrefabHolder.Instance.GetMaterial(objectData.material) != null)
            {
                go.GetComponentInChildren<Renderer>().material = PrefabHolder.Instance.GetMaterial(objectData.material);
            }

            PlaceableObject placeableObject = go.GetComponent<PlaceableObject>();
            // Marked as placed so a cancel restores the loaded pose instead of deleting the piece,
            // and so OnTriggerStay would accept it.
            placeableObject._hasBeenPlacedBefore = true;
            placeableObject._lastPos = objectData.position;
            placeableObject._lastRot = objectData.rotation.eulerAngles;
            placeableObject.id = objectData.id;
            placeableObject.transform.parent = buildContainer;
            placeableObject.transform.position = objectData.parentPosition;
            placeableObject.transform.rotation = objectData.parentRotation;
            placeableObject.objectDrag.transform.position = objectData.position;
            placeableObject.objectDrag.transform.rotation = objectData.rotation;

            // The data list is refilled too, and ids go on past the loaded ones, so the next save
            // keeps the loaded pieces and a new piece gets an id no loaded piece has.
            _list.Add(placeableObject);
            _objectDataList.Add(objectData);
            id = Mathf.Max(id, objectData.id + 1);
        }
    }


    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("PlaceableObject"))
        {
            PlaceableObject obj = other.GetComponentInParent<PlaceableObject>();
            if (_list.Contains(obj))
            {
                // A piece that leaves the volume loses its record, so the next save drops it.
                _list.Remove(obj);

                _objectDataList.RemoveAll(data => data.id == obj.id);
            }
        }
    }


}
