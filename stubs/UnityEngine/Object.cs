// Stand-in for the Unity engine: objects, components and behaviours. Only what the game's scripts
// and the host that plays Unity's part call; the frame loop itself is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // A component throws on the cast here, while Unity accepts one and keeps its whole
            // GameObject.
            Engine.Keep(((GameObject)target).transform);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned here; Unity also clones from a component and returns
            // the copy's matching component.
            return Engine.Clone((GameObject)original, position, rotation);
        }

        // For the host: the scene's components of a type, in the order they were made.
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            var found = new List<T>();
            foreach (GameObject go in Engine.objects)
                foreach (Component c in go.components)
                    if (c is T t)
                        found.Add(t);
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene, kept;

        // The first component type that is a Transform (a RectTransform) replaces the plain one.
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            inScene = !Engine.makingPrefab;
            Type transformType = Array.Find(components, t => typeof(Transform).IsAssignableFrom(t));
            transform = (Transform)AddComponent(transformType ?? typeof(Transform));
            if (inScene)
                Engine.objects.Add(this);
            foreach (Type t in components)
                if (t != transformType)
                    AddComponent(t);
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.Added(c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T t)
                    return t;
            return null;
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name only; Unity also reads a name with slashes as a path through
            // the hierarchy.
            return Engine.objects.Find(go => go.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Engine.objects.Find(go => go.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.FindAll(go => go.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        // For the host: this object's and its children's components of a type, depth first.
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            var found = new List<T>();
            foreach (Component c in gameObject.components)
                if (c is T t)
                    found.Add(t);
            foreach (Transform child in transform.children)
                found.AddRange(child.GetComponentsInChildren<T>());
            return found.ToArray();
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return StartCoroutine((IEnumerator)method.Invoke(this, null));
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.coroutines.RemoveAll(c => c.routine == routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        // The move is given in local space.
        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }

        // Positions stay world positions; the child lives and dies with its parent.
        public void SetParent(Transform parent)
        {
            // A null parent throws here; Unity's SetParent(null) moves the transform to the scene
            // root.
            parent.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Rect rect
        {
            // x and y are always 0 here; Unity's rect starts at minus the pivot times the size.
            get { return new Rect(0, 0, sizeDelta.x, sizeDelta.y); }
        }
    }
}
