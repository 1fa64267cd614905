// Stand-in for Unity's objects: Object, GameObject, Component, Transform, MonoBehaviour and the
// plain components and assets the scripts use. The scene they live in is run by Engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string _name;

        internal bool destroyed;

        public virtual string name { get => _name; set => _name = value; }

        /// <summary>
        /// As in Unity, a destroyed object equals null.
        /// </summary>
        public static bool operator ==(Object a, Object b) =>
            a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);
        /// <summary>
        /// This compares references only, unlike Unity, whose Equals also treats a destroyed object
        /// as equal to null.
        /// </summary>
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Copies the object with its children and components at the given pose; references to its
        /// own parts point at the copy's parts, and the copy wakes in the running scene.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, null, copies);
            copy.name = original.name + "(Clone)";
            foreach (Component component in copies.Values.OfType<Component>())
            {
                for (System.Type type = component.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(component);
                        if (value is Object part && copies.TryGetValue(part, out Object partCopy))
                        {
                            field.SetValue(component, partCopy);
                        }
                        else if (value is Object[] parts)
                        {
                            var array = (Object[])parts.Clone();
                            for (int i = 0; i < array.Length; i++)
                            {
                                array[i] = array[i] != null && copies.TryGetValue(array[i], out Object item) ? item : array[i];
                            }
                            field.SetValue(component, array);
                        }
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Sync(copy);
            return copy;
        }

        private static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
            copy.activeSelf = original.activeSelf;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component component in original.components.Skip(1))
            {
                // MemberwiseClone copies every field, serialized or not, and the remap in
                // Instantiate reaches private fields too. Unity instead copies only serialized
                // fields and leaves the rest at their initial values.
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                {
                    behaviour.awoken = behaviour.live = behaviour.started = false;
                }
                if (clone is UI.Button button)
                {
                    button.onClick = new UI.Button.ButtonClickedEvent();
                }
                copy.components.Add(clone);
                copies[component] = clone;
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform, copies);
            }
            return copy;
        }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) => Engine.Destroy(obj);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public int layer;

        /// <summary>
        /// Joins the running scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.roots.Add(this);
        }

        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Transform transform => (Transform)components[0];

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Sync(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Looks through this object and its active children, depth first.
        /// </summary>
        public T GetComponentInChildren<T>() => Engine.Active<T>(this).FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Sync(this);
            return component;
        }

        public bool CompareTag(string value) => tag == value;

        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Send(behaviour, methodName, value);
            }
        }

        /// <summary>
        /// An active object of the running scene with this name, or null.
        /// </summary>
        public static GameObject Find(string name) =>
            Engine.SceneObjects().FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        private GameObject _gameObject;

        /// <summary>
        /// As in Unity, a destroyed component's object can't be reached.
        /// </summary>
        public GameObject gameObject
        {
            get => destroyed ? throw new MissingReferenceException($"The {GetType().Name} has been destroyed.") : _gameObject;
            internal set => _gameObject = value;
        }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class MissingReferenceException : System.Exception
    {
        public MissingReferenceException(string message) : base(message)
        {
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform _parent;

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get => _parent; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition;
            set => localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
        }

        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 forward => rotation * new Vector3(0f, 0f, 1f);
        public Vector3 right => rotation * new Vector3(1f, 0f, 0f);

        /// <summary>
        /// Keeps the world pose; a transform with no parent is a root of the scene.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            if (_parent == null)
            {
                Engine.roots.Remove(gameObject);
            }
            else
            {
                _parent.children.Remove(this);
            }
            _parent = newParent;
            if (newParent == null)
            {
                Engine.roots.Add(gameObject);
            }
            else
            {
                newParent.children.Add(this);
            }
            position = worldPosition;
            rotation = worldRotation;
        }

        /// <summary>
        /// Matches only direct children by exact name, so a path with slashes finds nothing here,
        /// unlike Unity, which follows a slash-separated path down the hierarchy.
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);

        /// <summary>
        /// Turns forward toward the target, with up kept above.
        /// </summary>
        public void LookAt(Transform target)
        {
            System.Numerics.Vector3 f = System.Numerics.Vector3.Normalize(Vector3.To(target.position - position));
            System.Numerics.Vector3 r = System.Numerics.Vector3.Normalize(System.Numerics.Vector3.Cross(System.Numerics.Vector3.UnitY, f));
            System.Numerics.Vector3 u = System.Numerics.Vector3.Cross(f, r);
            var basis = new System.Numerics.Matrix4x4(r.X, r.Y, r.Z, 0f, u.X, u.Y, u.Z, 0f, f.X, f.Y, f.Z, 0f, 0f, 0f, 0f, 1f);
            rotation = Quaternion.From(System.Numerics.Quaternion.CreateFromRotationMatrix(basis));
        }
    }

    /// <summary>
    /// Gets the engine's messages by name, as Unity sends them.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool live;
        internal bool started;

        /// <summary>
        /// Runs the routine up to its first yield now, then a step each frame after Update.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // There is no check that the object is active, unlike Unity, which logs an error and
            // does not start a coroutine on an inactive object; it also returns nothing where
            // Unity returns a Coroutine.
            if (routine.MoveNext())
            {
                Engine.coroutines.Add((this, routine));
            }
        }
    }

    public class ScriptableObject : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class Material : Object
    {
        public Material(string name)
        {
            this.name = name;
        }
    }

    public class Renderer : Component
    {
        /// <summary>
        /// Returns the assigned material itself, unlike Unity, whose getter first gives the
        /// renderer its own copy of a shared material.
        /// </summary>
        public Material material { get; set; }
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class AudioSource : Component
    {
        public int timesPlayed { get; private set; }

        /// <summary>
        /// Only counts calls and plays no sound, unlike Unity.
        /// </summary>
        public void Play() => timesPlayed++;
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }

    [System.AttributeUsage(System.AttributeTargets.Method)]
    public class ContextMenu : System.Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
        public static void LogWarning(object message) => System.Console.WriteLine("Warning: " + message);
    }

    public static class Application
    {
        /// <summary>
        /// The folder for saved data; the host sets it.
        /// </summary>
        public static string persistentDataPath { get; set; } = ".";
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at one sixtieth of a second, unlike Unity, where it is the measured time of the
        /// last frame.
        /// </summary>
        public static float deltaTime => 1f / 60f;
    }

    public static class LayerMask
    {
        private static readonly string[] Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public static int NameToLayer(string layerName) => System.Array.IndexOf(Names, layerName);
    }

    /// <summary>
    /// Public fields only, named as they are declared, through System.Text.Json.
    /// </summary>
    public static class JsonUtility
    {
        /// <summary>
        /// IncludeFields adds public fields only, so private fields marked SerializeField are
        /// skipped, unlike Unity's JsonUtility, which writes them.
        /// </summary>
        private static readonly System.Text.Json.JsonSerializerOptions Options = new System.Text.Json.JsonSerializerOptions
        {
            IncludeFields = true,
            TypeInfoResolver = new System.Text.Json.Serialization.Metadata.DefaultJsonTypeInfoResolver { Modifiers = { FieldsOnly } },
        };

        public static string ToJson(object obj, bool prettyPrint) =>
            System.Text.Json.JsonSerializer.Serialize(obj, obj.GetType(), new System.Text.Json.JsonSerializerOptions(Options) { WriteIndented = prettyPrint, IndentSize = 4 });

        public static T FromJson<T>(string json) => System.Text.Json.JsonSerializer.Deserialize<T>(json, Options);

        private static void FieldsOnly(System.Text.Json.Serialization.Metadata.JsonTypeInfo info)
        {
            for (int i = info.Properties.Count - 1; i >= 0; i--)
            {
                if (info.Properties[i].AttributeProvider is PropertyInfo)
                {
                    info.Properties.RemoveAt(i);
                }
            }
        }
    }
}
