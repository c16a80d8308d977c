/*
 * Lets the pointer drag a UI element. OnPointerDown stores the element's local position and the
 * pointer's position in the parent's rectangle, and moves the element in front of its siblings.
 * OnDrag adds the pointer's movement since the press to that stored position, so the grab point
 * stays under the pointer. OnDrag also schedules this object's destruction.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Drag : MonoBehaviour,IPointerDownHandler,IDragHandler
{
    private Vector2 Local_Pointer_Position;
    private Vector3 Panel_Local_Position;
    public RectTransform targetObject;
    private RectTransform parentRectTransform;//父物体
    private RectTransform targetRectTransform;

    private void Start()
    {
        if(targetObject==null)
        {
            // With no target set, the object drags itself; its parent must be a RectTransform for
            // the coordinate conversion.
            targetObject = transform as RectTransform;
        }
        parentRectTransform = targetObject.parent as RectTransform;
        targetRectTransform = targetObject;
    }

    public void OnPointerDown(PointerEventData data)
    {
        //获取鼠标按下时ui与鼠标的位置关系
        Panel_Local_Position = targetRectTransform.localPosition;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, data.position,data.pressEventCamera, out Local_Pointer_Position);
        //将当前面板下移
        targetObject.gameObject.transform.SetAsLastSibling(); //物体一直置顶，由于是后渲染的，所以会覆盖前面的画面
    }
    public void OnDrag(PointerEventData data)
    {
        //当鼠标拖动时，计算ui与鼠标的偏移值
        Vector2 pointerPosition;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, data.position, data.pressEventCamera, out pointerPosition))
        {
            Vector3 offset = pointerPosition - Local_Pointer_Position;
            targetObject.localPosition = Panel_Local_Position + offset;
        }
        // Only a drag removes the object, two seconds after it starts; a plain press keeps it.
        Destroy(gameObject,2f);
    }

    void Update()
    {

    }

}
