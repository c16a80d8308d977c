/*
 * Shows a drag preview for a friendly minion slot: on drag start a new image with the slot's
 * sprite is placed on the canvas cavs and follows the pointer, and on drag end it is destroyed.
 * The slot itself never moves, and this class changes no card data. EnableDrop3, EnableDrop4 and
 * the other slot scripts enable it only in the Fightun mode set by Endtang.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems; //关于IPointer...接口


/// <summary>
/// 我方卡牌属性 和自身旁边的卡牌的数值属性
/// </summary>
public class FightDrop : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public Canvas cavs;
    private GameObject m_draggingIcon;
    private RectTransform m_draggingplane;//拖拽的平面
    public string life;
    public string harm;
    private Text hp;
    private Text attack;

    // Use this for initialization
    void Start()
    {
        // cavs must be assigned in the editor; its RectTransform is the plane that pointer
        // positions are projected onto.
        m_draggingplane = cavs.transform as RectTransform;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnBeginDrag(PointerEventData eventData)//IBegin...接口一开始拖拽（光标进入对象的时候
    {
        Debug.Log("拖动开始事件:" + eventData.position);
        m_draggingIcon = new GameObject("icon");

        // false keeps the icon's local values, so it is laid out in the canvas space instead of
        // keeping a world position.
        m_draggingIcon.transform.SetParent(cavs.transform, false);
        // Last sibling draws on top of everything else under the canvas.
        m_draggingIcon.transform.SetAsLastSibling();//父物体下的第几位

        Image image = m_draggingIcon.AddComponent<Image>();

        CanvasGroup cg = m_draggingIcon.AddComponent<CanvasGroup>();
        // With raycasts off, the object under the pointer, not the preview, receives the drop.
        cg.blocksRaycasts = false;//避免射线遮挡

        image.sprite = GetComponent<Image>().sprite;
        print("拖动我方随从");
        if (m_draggingIcon != null)
        {
            RectTransform draggingRT = m_draggingIcon.GetComponent<RectTransform>();

            Vector3 globalmousePos;
            // The preview is moved only when the screen point hits the plane; otherwise it stays
            // where it was.
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(m_draggingplane, eventData.position, eventData.pressEventCamera, out globalmousePos))
            {
                draggingRT.position = globalmousePos;
                draggingRT.rotation = m_draggingplane.rotation;
            }
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (m_draggingIcon != null)
        {
            RectTransform draggingRT = m_draggingIcon.GetComponent<RectTransform>();
            Vector3 globalmousePos;
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(m_draggingplane, eventData.position, eventData.pressEventCamera, out globalmousePos))
            {
                draggingRT.position = globalmousePos;
                draggingRT.rotation = m_draggingplane.rotation;
            }
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {

        Debug.Log("拖完事件" + eventData.position);
        if (m_draggingIcon != null)
        {
            // The preview is destroyed on every drag end, whether or not anything received the
            // drop.
            Destroy(m_draggingIcon);
        }

    }
}
