// Stand-in for Unity's event system: the pointer and drag handler interfaces, PointerEventData
// and ExecuteEvents, which the player uses to send them.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface IDropHandler : IEventSystemHandler
    {
        void OnDrop(PointerEventData eventData);
    }

    public class BaseEventData
    {
    }

    /// <summary>
    /// Made here with no EventSystem, unlike Unity, whose PointerEventData constructor takes one;
    /// only three of Unity's pointer fields are kept, each a plain settable property.
    /// </summary>
    public class PointerEventData : BaseEventData
    {
        public GameObject pointerDrag { get; set; }
        public Vector2 position { get; set; }
        public Camera pressEventCamera { get; set; }
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T>(T handler, BaseEventData eventData);

        /// <summary>Calls the handlers that are enabled on an active target; their exceptions are logged.</summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            bool handled = false;
            foreach (Component c in target.components.ToArray())
            {
                if (c is T handler && CanHandle(c))
                {
                    handled = true;
                    try
                    {
                        functor(handler, eventData);
                    }
                    catch (System.Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
            return handled;
        }

        /// <summary>Whether the object has a handler of T that is enabled on an active object.</summary>
        public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler
        {
            return go.components.Exists(c => c is T && CanHandle(c));
        }

        private static bool CanHandle(Component c)
        {
            return !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
        }
    }
}
