// Stand-in for the Unity engine: GameObject, Transform and RectTransform, kept in memory.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, unlike Unity, where a plain GameObject gets
            // a Transform.
            transform = new RectTransform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";

        public Transform transform { get; }

        public bool activeSelf => active;

        public bool activeInHierarchy => !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            if (value && activeInHierarchy)
            {
                Engine.Activated(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(System.Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.type) == null)
                {
                    AddComponent(required.type);
                }
            }
            Component component = (Component)System.Activator.CreateInstance(type);
            Attach(component);
            Engine.Added(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
        }

        private Component GetComponent(System.Type type)
        {
            return components.Find(c => !c.destroyed && type.IsInstanceOfType(c));
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>This object's or the first active descendant's component, active objects only.</summary>
        public T GetComponentInChildren<T>()
        {
            if (activeInHierarchy && GetComponent<T>() is T found)
            {
                return found;
            }
            foreach (Transform child in transform.children)
            {
                if (child.gameObject.GetComponentInChildren<T>() is T inChild)
                {
                    return inChild;
                }
            }
            return default(T);
        }

        public void SendMessage(string methodName)
        {
            Engine.SendMessage(this, methodName);
        }

        /// <summary>An active object by name, or by a path such as "a/b".</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split(new[] { '/' }, 2);
            foreach (GameObject o in Engine.objects)
            {
                if (o.name == path[0] && o.activeInHierarchy)
                {
                    Transform found = path.Length == 1 ? o.transform : o.transform.Find(path[1]);
                    if (found != null && found.gameObject.activeInHierarchy)
                    {
                        return found.gameObject;
                    }
                }
            }
            return null;
        }

        /// <summary>The newest active object with the tag.</summary>
        public static GameObject FindWithTag(string tag)
        {
            // Any tag string is accepted and an unknown one gives null, unlike Unity, which throws
            // for a tag not defined in the project.
            return Engine.objects.FindLast(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Quaternion rotation { get; set; } = Quaternion.identity;

        /// <summary>World position: rotation and scale do not nest.</summary>
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = world;
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            // An index out of range throws the List's ArgumentOutOfRangeException, unlike Unity,
            // which throws a UnityException for a child out of bounds.
            return children[index];
        }

        /// <summary>A child by name or path, inactive children too.</summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                current = current.children.Find(c => c.gameObject.name == part && !c.destroyed);
                if (current == null)
                {
                    return null;
                }
            }
            return current;
        }

        public void SetAsLastSibling()
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
                parentTransform.children.Add(this);
            }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        public Vector3 anchoredPosition3D
        {
            get { return localPosition; }
            set { localPosition = value; }
        }
    }
}
