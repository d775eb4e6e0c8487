// Stand-in for the Unity engine's scene and player loop, so the game's scripts run outside Unity;
// it is not the engine. The host (the example) builds objects, delivers events and runs frames here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static readonly LinkedList<GameObject> roots = new LinkedList<GameObject>();
        static readonly HashSet<GameObject> markedObjects = new HashSet<GameObject>();
        static readonly Dictionary<Type, FieldInfo[]> copiedFields = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Empties the scene and the input, as loading a new scene does.</summary>
        public static void Clear()
        {
            roots.Clear();
            markedObjects.Clear();
            Input.Clear();
            Application.quitCalled = false;
        }

        /// <summary>An object outside the scene, as a prefab is: never found, started or updated.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        /// <summary>
        /// One frame: what the host delivers (clicks, buttons), then Start on behaviours not started yet,
        /// then Update, then the objects marked by Destroy leave the scene, and the input is released.
        /// </summary>
        public static void RunFrame(Action deliver = null)
        {
            if (deliver != null)
                Run(deliver);
            foreach (MonoBehaviour behaviour in Behaviours(skipMarked: true))
            {
                if (behaviour.started || !behaviour.enabled || !behaviour.gameObject.activeInHierarchy)
                    continue;
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours(skipMarked: false))
                if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                    Send(behaviour, "Update");
            foreach (GameObject marked in markedObjects.ToArray())
                Remove(marked);
            Input.Clear();
        }

        // As Unity's console does, an exception in a script is logged and the frame goes on.
        static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.Log(e is TargetInvocationException wrapped ? wrapped.InnerException : e);
            }
        }

        static void Send(MonoBehaviour behaviour, string message)
        {
            Type type = behaviour.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
                messages[(type, message)] = method = type.GetMethod(message,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (method != null)
                Run(() => method.Invoke(behaviour, null));
        }

        static List<MonoBehaviour> Behaviours(bool skipMarked)
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            Walk(g =>
            {
                found.AddRange(g.components.OfType<MonoBehaviour>());
                return false;
            }, skipMarked);
            return found;
        }

        /// <summary>
        /// Visits the objects of the scene that are active at every level, depth first, and returns the
        /// first one that visit accepts.
        /// </summary>
        internal static GameObject Walk(Predicate<GameObject> visit, bool skipMarked = false)
        {
            foreach (GameObject root in roots)
            {
                GameObject found = Visit(root, visit, skipMarked);
                if (found != null)
                    return found;
            }
            return null;
        }

        static GameObject Visit(GameObject g, Predicate<GameObject> visit, bool skipMarked)
        {
            if (!g.activeSelf || (skipMarked && g.markedForDestroy))
                return null;
            if (visit(g))
                return g;
            List<Transform> children = g.transform.children;
            for (int i = 0; i < children.Count; i++)
            {
                GameObject found = Visit(children[i].gameObject, visit, skipMarked);
                if (found != null)
                    return found;
            }
            return null;
        }

        internal static void AddRoot(GameObject g) => g.rootNode = roots.AddLast(g);

        internal static void RemoveRoot(GameObject g)
        {
            if (g.rootNode != null)
                roots.Remove(g.rootNode);
            g.rootNode = null;
        }

        internal static void MarkForDestroy(GameObject g)
        {
            if (!g.removed && markedObjects.Add(g))
                g.markedForDestroy = true;
        }

        internal static void Remove(GameObject g)
        {
            if (g.removed)
                return;
            g.removed = true;
            markedObjects.Remove(g);
            g.transform.Detach();
        }

        /// <summary>
        /// Copies the hierarchy as Unity does: each component is a new instance that gets only what Unity
        /// serializes, and references into the copied hierarchy point to the copies.
        /// </summary>
        internal static GameObject Copy(GameObject original, Transform parent, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            List<Component> sources = new List<Component>();
            GameObject copy = CopyTree(original, copies, sources);
            foreach (Component source in sources)
                foreach (FieldInfo field in FieldsToCopy(source.GetType()))
                    field.SetValue(copies[source], Copied(field.GetValue(source), copies));
            copy.name = original.name + "(Clone)";
            copy.transform.Attach(parent);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> copies, List<Component> sources)
        {
            GameObject copy = new GameObject(source.name, false) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (Component component in source.components.Skip(1))
            {
                Component made = (Component)Activator.CreateInstance(component.GetType());
                made.gameObject = copy;
                copy.components.Add(made);
                copies[component] = made;
                sources.Add(component);
            }
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, copies, sources).transform.Attach(copy.transform);
            return copy;
        }

        static object Copied(object value, Dictionary<Object, Object> copies)
        {
            if (value is Material material)
                return new Material { color = material.color };
            return value is Object reference && copies.TryGetValue(reference, out Object inside) ? inside : value;
        }

        // What Unity serializes: public fields of simple, Unity struct and object reference types.
        static FieldInfo[] FieldsToCopy(Type type)
        {
            if (!copiedFields.TryGetValue(type, out FieldInfo[] fields))
                copiedFields[type] = fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public)
                    .Where(f => IsSerialized(f.FieldType)).ToArray();
            return fields;
        }

        static bool IsSerialized(Type type) =>
            type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Vector3) ||
            type == typeof(Quaternion) || type == typeof(Color) || type == typeof(Material) ||
            typeof(Object).IsAssignableFrom(type);
    }
}
