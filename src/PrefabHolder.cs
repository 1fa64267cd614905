/*
 * Turns the inspector lists of prefabs and materials into tables keyed by asset name when the
 * component is enabled, then serves lookups by name, logging a warning and returning null on a
 * miss. The first instance to wake becomes the shared Instance. The tables stay null until
 * OnEnable runs, so lookups must come after it.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrefabHolder : MonoBehaviour
{
    private static PrefabHolder _instance;
    public static PrefabHolder Instance { get { return _instance; } }

    [SerializeField] private List<GameObject> prefabs = new List<GameObject>();
    [SerializeField] private List<Material> materials = new List<Material>();


    private Dictionary<string, GameObject> prefabDictionary;
    private Dictionary<string, Material> materialDictionary;

    private void Awake()
    {
        // Later copies leave the first instance in place but still build their own tables.
        if (_instance == null)
        {
            _instance = this;
        }
    }

    private void OnEnable()
    {
        // Inicializar el diccionario
        prefabDictionary = new Dictionary<string, GameObject>();
        foreach (GameObject prefab in prefabs)
        {
            if (prefab != null)
            {
                // The indexer lets a duplicate name overwrite the earlier entry, so with two
                // prefabs named Wall the later one in the list wins.
                prefabDictionary[prefab.name] = prefab;
            }
        }

        materialDictionary = new Dictionary<string, Material>();
        foreach (Material material in materials)
        {
            if (material != null)
            {
                materialDictionary[material.name] = material;
            }
        }
    }

    public GameObject GetPrefab(string name)
    {
        if (prefabDictionary.TryGetValue(name, out GameObject prefab))
        {
            return prefab;
        }

        Debug.LogWarning($"Prefab '{name}' no encontrado.");
        return null;
    }

    public Material GetMaterial(string name)
    {
        if (materialDictionary.TryGetValue(name, out Material material))
        {
            return material;
        }

        Debug.LogWarning($"Material '{name}' no encontrado.");
        return null;
    }
}
