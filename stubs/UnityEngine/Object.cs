// Stand-in for the Unity engine: Object, Component, Behaviour and MonoBehaviour, kept in memory.
using System.Collections;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        /// <summary>
        /// Each object keeps its own name here, so a component's name starts as null and is not
        /// shared, unlike Unity, where a component's name is its GameObject's.
        /// </summary>
        public string name { get; set; }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        /// <summary>Deferred to the end of the frame, or to the frame that is t seconds later.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj))
            {
                Engine.Destroy(obj, t);
            }
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return Engine.Clone(original, position, rotation);
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && IsNull(this);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;

        public Transform transform => owner.transform;

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return owner.GetComponentInChildren<T>();
        }

        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.InvokeRepeating(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            Engine.CancelInvoke(this);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        // Unity copies the serialized (public) fields; private ones start from their initializers.
        internal override Component Copy()
        {
            Component copy = (Component)System.Activator.CreateInstance(GetType());
            foreach (var field in GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
            {
                field.SetValue(copy, field.GetValue(this));
            }
            ((Behaviour)copy).enabled = enabled;
            return copy;
        }
    }

    public sealed class Coroutine
    {
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : System.Attribute
    {
        public readonly System.Type type;

        public RequireComponent(System.Type requiredComponent)
        {
            type = requiredComponent;
        }
    }
}
