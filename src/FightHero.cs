/*
 * Shows a copy of this object's sprite that follows the pointer while it is dragged across the UI.
 * OnBeginDrag builds a temporary "icon" object on the canvas, OnDrag moves it and OnEndDrag
 * destroys it, all through the shared m_draggingIcon field. The canvas transform cached in Start
 * serves as the plane for turning screen points into world positions.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class FightHero : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public Canvas cavs;
    GameObject m_draggingIcon;
    RectTransform m_draggingplane;
    // Start is called before the first frame update
    void Start()
    {
        m_draggingplane = cavs.transform as RectTransform;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        m_draggingIcon = new GameObject("icon");
        m_draggingIcon.transform.SetParent(cavs.transform, false);
        // Making it the last sibling draws the icon above the canvas's other children.
        m_draggingIcon.transform.SetAsLastSibling();
        Image image = m_draggingIcon.AddComponent<Image>();
        CanvasGroup canvasGroup = m_draggingIcon.AddComponent<CanvasGroup>();
        // Raycasts pass through the icon, so it does not block whatever UI lies under the pointer.
        canvasGroup.blocksRaycasts = false;
        image.sprite = this.GetComponent<Image>().sprite;
        if (m_draggingIcon != null)
        {
            RectTransform dragrect = m_draggingIcon.GetComponent<RectTransform>();
            Vector3 worldp;
            // The pressEventCamera maps the screen point onto the canvas plane; if no point is
            // found, the icon stays where it is.
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(m_draggingplane, eventData.position, eventData.pressEventCamera, out worldp))
            {
                dragrect.position = worldp;
                dragrect.rotation = m_draggingplane.rotation;
            }
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (m_draggingIcon != null)
        {
            RectTransform dragrect = m_draggingIcon.GetComponent<RectTransform>();
            Vector3 worldp;
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(m_draggingplane, eventData.position, eventData.pressEventCamera, out worldp))
            {
                dragrect.position = worldp;
                dragrect.rotation = m_draggingplane.rotation;
            }
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (m_draggingIcon != null)
        {
            Destroy(m_draggingIcon);
        }
    }
}
