/*
 * Makes a hand card draggable. OnBeginDrag builds a ghost Image named icon under the canvas that
 * follows the pointer. Each OnDrag publishes the dragged object in the static events, parses cost,
 * attack and life from the sprite name, and enables FightDrop on the mymost object. OnEndDrag
 * destroys the ghost. The canvas is looked up in Update, so a frame must pass before a drag
 * starts.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Drop2old : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    private Canvas cavs;
    private GameObject m_draggingIcon;
    private RectTransform m_draggingplane;
    private GameObject cards;
    private GameObject mycard;
    public int needCrystel;//消耗
    public int harm, hp;//攻击力和hp
    /// <summary>
    /// Set on every drag event; Drop_du.OnDrop reads the cost and stats from the Drop2old on this
    /// object.
    /// </summary>
    public static GameObject events;
    public GameObject most1;
    public Sprite Sprites;

    public bool isgo = false;
    void Start()
    {
        mycard = GameObject.Find("MyCard");
        most1 = GameObject.FindWithTag("mymost");
    }

    // Update is called once per frame
    void Update()
    {
        cavs = GameObject.Find("Canvas").GetComponent<Canvas>();
        m_draggingplane = cavs.transform as RectTransform;
    }
    private void initProcit()
    {
        string spriteName = this.gameObject.GetComponent<Image>().sprite.name;
        // Each stat is one character minus 48, the code of '0', so a '3' at index 5 gives cost 3.
        needCrystel = spriteName[5] - 48;
        harm = spriteName[7] - 48;
        hp = spriteName[9] - 48;
        // A 'D' at the cost position gives 'D' minus 48, which is cost 1.
        if (needCrystel == 'D' - 48) {
            needCrystel = 1;
        }
        print("此牌需要的水晶数量card:" + needCrystel);
        // FindWithTag returns one object tagged mymost, and that object must carry a FightDrop.
        most1.GetComponent<FightDrop>().enabled = true;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Named icon because Drop_du finds and destroys it by that name after a successful play.
        m_draggingIcon = new GameObject("icon");//重新移动一个图片
        m_draggingIcon.transform.SetParent(cavs.transform, false);
        m_draggingIcon.transform.SetAsLastSibling();////设置在最上级的
        Image image = m_draggingIcon.AddComponent<Image>();
        CanvasGroup canvasGroup = m_draggingIcon.AddComponent<CanvasGroup>();
        canvasGroup.blocksRaycasts = false;//防止从当前的图片投射,防止拖动的时候射线会撞到自己
        image.sprite = GetComponent<Image>().sprite;//添加组件实现克隆功能
        if (m_draggingIcon != null)
        {

            RectTransform rect = m_draggingIcon.GetComponent<RectTransform>();
            Vector3 worldpoint;
            // Converts the pointer to a world point on the canvas plane; when the conversion
            // fails, the ghost keeps its spawn position.
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(m_draggingplane, eventData.position, eventData.pressEventCamera, out worldpoint))
            {
                rect.position = worldpoint;
                rect.rotation = m_draggingplane.rotation;//创建虚拟飞机的坐标，将克隆的图片向平面坐标系去移动
            }
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        cards = GameObject.FindWithTag("Card");
        events = eventData.pointerDrag;
        initProcit();

        if (m_draggingIcon != null)//示一直在跟着摄像机视角发送变化
        {
            RectTransform rect = m_draggingIcon.GetComponent<RectTransform>();
            Vector3 worldpoint;
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(m_draggingplane, eventData.position, eventData.pressEventCamera, out worldpoint))
            {
                rect.position = worldpoint;
                rect.rotation = m_draggingplane.rotation;//创建虚拟飞机的坐标，将克隆的图片向平面坐标系去移动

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
