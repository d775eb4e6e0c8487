// Stand-in for Unity's object model (UnityEngine), so the game's scripts run outside Unity; it is
// not the engine. The scene, frames and copying behind these calls are in EngineLoop.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>Copies the object with its whole hierarchy into the scene, at the original's place.</summary>
        public static GameObject Instantiate(GameObject original) =>
            EngineLoop.Copy(original, null, original.transform.position, original.transform.rotation);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent) =>
            EngineLoop.Copy(original, parent, position, rotation);

        /// <summary>Marks the object; it leaves the scene at the end of the frame.</summary>
        public static void Destroy(Object obj) => EngineLoop.MarkForDestroy((GameObject)obj);

        public static void DestroyImmediate(Object obj) => EngineLoop.Remove((GameObject)obj);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal LinkedListNode<GameObject> rootNode;
        internal bool markedForDestroy, removed;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene)
                EngineLoop.AddRoot(this);
        }

        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy =>
            activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Transform transform { get; }
        public GameObject gameObject => this;

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>The first object active at every level of its hierarchy with this name.</summary>
        public static GameObject Find(string name) => EngineLoop.Walk(g => g.name == name);

        public static GameObject FindWithTag(string tag) => EngineLoop.Walk(g => g.tag == tag);

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            EngineLoop.Walk(g =>
            {
                if (g.tag == tag)
                    found.Add(g);
                return false;
            });
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        // A field, so that Instantiate copies it as Unity copies the enabled state.
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        Transform parentTransform;

        /// <summary>Setting it keeps the object's place and rotation in the world, as Unity does.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                Detach();
                Attach(value);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        internal void Attach(Transform newParent)
        {
            parentTransform = newParent;
            if (newParent == null)
                EngineLoop.AddRoot(gameObject);
            else
                newParent.children.Add(this);
        }

        internal void Detach()
        {
            if (parentTransform == null)
                EngineLoop.RemoveRoot(gameObject);
            else
                parentTransform.children.Remove(this);
            parentTransform = null;
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        /// <summary>Throws on any index outside the children, negative ones too.</summary>
        public Transform GetChild(int index) => children[index];

        public int childCount => children.Count;

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) => position = position + rotation * translation;

        /// <summary>Turns about the object's own axes by these Euler angles.</summary>
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

        /// <summary>By index, as Unity does: a child removed on the way shifts the rest back by one.</summary>
        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < children.Count; i++)
                yield return children[i];
        }
    }

    public class Camera : Behaviour
    {
    }

    public class Renderer : Component
    {
        // Instantiate gives each copy a material of its own, so colouring one copy leaves the others.
        public Material material;
    }

    public class Material
    {
        public Color color = Color.white;
    }
}
