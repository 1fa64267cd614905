/*
 * Four piece classes. Each one places an instance of a given prefab into the scene as soon as it
 * is constructed. Each constructor stores the prefab and position, instantiates the prefab at that
 * position with identity rotation, parents it under the scene object named "Container", and moves
 * it to the "Ignore Raycast" layer. So creating a piece always changes the scene, and it needs a
 * "Container" object to exist.
 */
using UnityEngine;

namespace GardenPieces
{
    public class BigTree
    {
        private GameObject _prefab;
        private Vector3 _position;

        public BigTree(GameObject prefab, Vector3 position)
        {
            _prefab = prefab;
            _position = position;
            
            var child = GameObject.Instantiate(prefab, position, Quaternion.identity);
            // SetParent keeps the world position by default, so the piece stays where it was
            // placed.
            child.transform.SetParent(GameObject.Find("Container").transform);
            // Only the root object's layer changes. Children keep their prefab layers and can
            // still be hit by raycasts.
            child.layer = LayerMask.NameToLayer("Ignore Raycast");
        }
    }
    
    public class SeasonalFlower
    {
        private GameObject _prefab;
        private Vector3 _position;

        public SeasonalFlower(GameObject prefab, Vector3 position)
        {
            _prefab = prefab;
            _position = position;
            
            var child = GameObject.Instantiate(prefab, position, Quaternion.identity);
            child.transform.SetParent(GameObject.Find("Container").transform);
            child.layer = LayerMask.NameToLayer("Ignore Raycast");
        }
    }
    
    public class SeasonalObject
    {
        private GameObject _prefab;
        private Vector3 _position;
        
        public SeasonalObject(GameObject prefab, Vector3 position)
        {
            _prefab = prefab;
            _position = position;
            
            var child = GameObject.Instantiate(prefab, position, Quaternion.identity);
            child.transform.SetParent(GameObject.Find("Container").transform);
            child.layer = LayerMask.NameToLayer("Ignore Raycast");
        }
    }
    
    public class SeasonalTool
    {
        private GameObject _prefab;
        private Vector3 _position;

        public SeasonalTool(GameObject prefab, Vector3 position)
        {
            _prefab = prefab;
            _position = position;
            
            var child = GameObject.Instantiate(prefab, position, Quaternion.identity);
            child.transform.SetParent(GameObject.Find("Container").transform);
            child.layer = LayerMask.NameToLayer("Ignore Raycast");
        }
    }
}
