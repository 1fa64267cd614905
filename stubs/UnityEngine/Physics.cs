// Stand-in for Unity's physics, camera, grid and mouse input: box colliders in world space, rays
// from a perspective camera, and a grid of cells over the floor.
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);

        /// <summary>
        /// The world box around the turned box, as its centre and half size.
        /// </summary>
        internal (System.Numerics.Vector3 center, System.Numerics.Vector3 extents) Bounds()
        {
            Quaternion rotation = transform.rotation;
            System.Numerics.Vector3 extents =
                System.Numerics.Vector3.Abs(Vector3.To(rotation * new Vector3(size.x / 2f, 0f, 0f))) +
                System.Numerics.Vector3.Abs(Vector3.To(rotation * new Vector3(0f, size.y / 2f, 0f))) +
                System.Numerics.Vector3.Abs(Vector3.To(rotation * new Vector3(0f, 0f, size.z / 2f)));
            return (Vector3.To(transform.position), extents);
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }

    public static class Physics
    {
        private const int IgnoreRaycastLayer = 2;

        /// <summary>
        /// The nearest collider of the running scene that the ray meets, skipping layer "Ignore Raycast".
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            System.Numerics.Vector3 origin = Vector3.To(ray.origin);
            System.Numerics.Vector3 direction = Vector3.To(ray.direction);
            foreach (BoxCollider box in Engine.Active<BoxCollider>().Where(c => c.gameObject.layer != IgnoreRaycastLayer))
            {
                (System.Numerics.Vector3 center, System.Numerics.Vector3 extents) = box.Bounds();
                System.Numerics.Vector3 t1 = (center - extents - origin) / direction;
                System.Numerics.Vector3 t2 = (center + extents - origin) / direction;
                System.Numerics.Vector3 near = System.Numerics.Vector3.Min(t1, t2);
                System.Numerics.Vector3 far = System.Numerics.Vector3.Max(t1, t2);
                float enter = System.MathF.Max(System.MathF.Max(near.X, near.Y), near.Z);
                float exit = System.MathF.Min(System.MathF.Min(far.X, far.Y), far.Z);
                if (enter <= exit && enter >= 0f && enter < nearest)
                {
                    nearest = enter;
                    hitInfo = new RaycastHit { point = Vector3.From(origin + direction * enter), collider = box };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Component
    {
        private const float FieldOfView = 60f;
        private const float Width = 1920f;
        private const float Height = 1080f;

        /// <summary>
        /// The active camera tagged "MainCamera".
        /// </summary>
        public static Camera main => Engine.SceneObjects()
            .Where(o => o.activeInHierarchy && o.CompareTag("MainCamera"))
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        private static float Slope => System.MathF.Tan(FieldOfView * Mathf.Deg2Rad / 2f);

        public Ray ScreenPointToRay(Vector3 position)
        {
            var local = new Vector3((2f * position.x / Width - 1f) * Slope * Width / Height, (2f * position.y / Height - 1f) * Slope, 1f);
            return new Ray { origin = transform.position, direction = (transform.rotation * local).normalized };
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(
                (local.x / (local.z * Slope * Width / Height) + 1f) * Width / 2f,
                (local.y / (local.z * Slope) + 1f) * Height / 2f,
                local.z);
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition
        {
            get
            {
                Vector2 position = InputSystem.Mouse.current.position;
                return new Vector3(position.x, position.y, 0f);
            }
        }
    }

    public class GridLayout : Component
    {
        public Vector3 cellSize = new Vector3(1f, 1f, 1f);

        /// <summary>
        /// Cells lie over the floor: x and z count cells, y counts layers.
        /// </summary>
        public Vector3Int WorldToCell(Vector3 position) => new Vector3Int(
            (int)System.MathF.Floor(position.x / cellSize.x),
            (int)System.MathF.Floor(position.y / cellSize.y),
            (int)System.MathF.Floor(position.z / cellSize.z));

        /// <summary>
        /// The middle of the cell in x and z, on the cell's floor in y.
        /// </summary>
        public Vector3 GetCellCenterWorld(Vector3Int cellPosition) => new Vector3(
            (cellPosition.x + 0.5f) * cellSize.x,
            cellPosition.y * cellSize.y,
            (cellPosition.z + 0.5f) * cellSize.z);
    }

    public class Grid : GridLayout
    {
    }
}
