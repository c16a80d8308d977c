/*
 * Manages the enemy hand: each card is spawned at fromCard, tweened into a row that runs left from
 * card01 and added to cards, and the hand then tries to play one card. invokesp repeats GetCard
 * for the opening deal until Update cancels it after about 0.6 seconds. GetCardFour draws once per
 * enemy turn, plus a second card when the hand is small. enemyCardPlay picks an empty enemy slot
 * and plays the first card whose cost, read from its sprite name, fits the crystals in usebl while
 * isScress allows it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 敌方的牌预置
/// </summary>
public class EnemyCard : MonoBehaviour
{

    public GameObject cardPreFab;
    public List<GameObject> cards = new List<GameObject>();

    public Transform card01;

    public Transform card02;

    public Transform fromCard;

    private float xOffset;

    public string cadrName;
    private int tagcount = 1; //标记手牌
    private GameObject attack;
    private GameObject life;
    private GameObject cardplus;
    private bool invokes;
    private Vector3 toPosition;
    private float timer;
    private float xffujia;
    private GameObject cardplayer;//随机的出牌地方
    private GameObject hero2;//对方英雄
    private int needCrys; //p牌所需要的水晶
    private GameObject cardzhen;//是否显示将牌的zhen
    /// <summary>
    /// Endtang sets this and usebl before calling GetCardFour; enemyCardPlay also clears it when
    /// both slots are full, which blocks playing.
    /// </summary>
    public bool isScress;//判端是否超额
    public int usebl;//使用的水晶量 
    public Sprite noneSpr;//透明背景
    private GameObject enemystate;//敌方状态
    private GameObject endtang;//切换切换残留
    public GameObject  enemymost1;//对应的友方随从现用来和位移后图片进行判断
    public GameObject  enemymost2;
    /// <summary>
    ///获取卡牌的位置
    /// </summary>
        public void GetCard()
    {
        // The card is spawned at the deck position and then tweened, so it slides over 2 seconds
        // instead of appearing in place.
        GameObject card = Instantiate(cardPreFab,fromCard.transform.position,Quaternion.identity);
        card.transform.parent = this.gameObject.transform;
        card.GetComponent<Image>().sprite.name = cadrName;
        //更改初始预置大小
        card.GetComponent<RectTransform>().sizeDelta = new Vector2(70, 95);
        //目的地的位置
        Vector3 toposition = card01.position + new Vector3(-xOffset, 0, 0) * cards.Count;//位置1
        iTween.MoveTo(card, toposition, 2f);//时间2秒
        cards.Add(card);
        enemyCardPlay();
    }
    public void invokesp()//引进延时函数
    {
        invokes = true;
        // GetCard starts after 0.2 seconds and repeats every 0.1 seconds; Update stops it once its
        // timer passes 0.6 seconds.
        InvokeRepeating("GetCard", 0.2f, 0.1f);
    }
    public void GetCardFour()
    {
        int count = cards.Count;  
        // A hand of 10 or fewer gets a card; with fewer than 9 before drawing, initCard adds a
        // second 0.2 seconds later. Example: 8 cards become 10, 9 become 10.
        if (count <= 10)  //万一超过了呢
        {
            GameObject card = Instantiate(cardPreFab, fromCard.transform.position, Quaternion.identity);
            card.transform.SetParent(this.gameObject.transform);
            card.GetComponent<Image>().sprite.name = cadrName;
            //初始预置大小
            card.GetComponent<RectTransform>().sizeDelta = new Vector2(70, 95);
            toPosition = card01.position + new Vector3(-xOffset, 0, 0) * cards.Count;
            iTween.MoveTo(card, toPosition, 2f);
            cards.Add(card);
             if (count<9)
             {
                StartCoroutine (initCard());
             }
            enemyCardPlay();
        }


    }
    /// <summary>
    /// Places the card at cards.Count read when it runs, after the first draw was added, so the two
    /// cards take neighbouring spots. It does not call enemyCardPlay.
    /// </summary>
    IEnumerator initCard()
    {
        yield return new WaitForSeconds(0.2f);
        GameObject gocard = Instantiate(cardPreFab, fromCard.transform.position, Quaternion.identity);
        gocard.transform.parent = this.gameObject.transform;
        gocard.GetComponent<Image>().sprite.name = cadrName;
        gocard.GetComponent<RectTransform>().sizeDelta = new Vector2(70, 95);
        Vector3 toPositions = card01.position + new Vector3(-xOffset, 0, 0) * cards.Count;
        iTween.MoveTo(gocard, toPositions, 2f);
        cards.Add(gocard);
    }
    public void LostCard()
    {
        // Random.Range with ints excludes the upper bound, so index is valid when cards holds at
        // least one card; an empty list fails at cards[index].
        int index = Random.Range(0, cards.Count);//丢弃
        // The object is destroyed after 1 second, but it leaves the list now, so UpdateShow lays
        // out the rest without it.
        Destroy(cards[index], 1f);
        cards.RemoveAt(index);
        UpdateShow();//调用动画
    }
    public void RemoveCard(GameObject card)
    {
        Destroy(card);
        cards.Remove(card);
        UpdateShow();
    }
    /// <summary>
    /// 更新卡牌在手里的位置
    /// </summary>
    public void UpdateShow()//调用动画
    {
        // Every card is tweened to the spot for its current index, closing gaps left by removed
        // cards.
        for (int i = 0; i < cards.Count; i++)
        {
            Vector3 toposition = card01.position + new Vector3(-xOffset, 0, 0) * i;//我们发到同一个位置
            iTween.MoveTo(cards[i], toposition, 1f);
        }
    }
    // Use this for initialization
    void Start()
    {
        // Start must run before any card is placed, since every position uses xOffset.
        xOffset = card02.position.x - card01.position.x;//计算一个偏移量就是两张瓶盖的定量
        enemystate = GameObject.Find("EnemyState");
        endtang = GameObject.Find("Endbutton");
    }
    public void enemyCardPlay()
    {
              //要出的牌路
            string move1 = enemymost1.GetComponent<Image>().sprite.name;
            string move2 = enemymost2.GetComponent<Image>().sprite.name;
            // enemymost1 is chosen when both slots are empty; cardplayer keeps its previous value
            // when both are full, and then isScress is cleared.
            if (!move1.Contains("card")  &&!move2.Contains("card"))
           {
            cardplayer = enemymost1;//这个是目的地 放置的地方
            }
           if(move1.Contains("card") && !move2.Contains("card"))
            {
                cardplayer = enemymost2;

           }
          if(!move1.Contains("card")&&move2.Contains("card"))
            {
                cardplayer = enemymost1;
            }
           if(move1.Contains("card")&&move2.Contains("card"))
            {
                isScress = false;
           }
             
            for (int i = 0; i < cards.Count; i++) //敌方牌出动
            {
                Image bg = cards[i].GetComponent<Image>();

                string bgname = bg.sprite.name;//判断随着总是变化的
                if (bgname == null)
                {
                    bgname = "123456";//给一个默认值防止空
                                      //bgname返回的是空的但不会被判定为null
                    Destroy(cards[i]);
                }
                if (bgname.Contains("card"))
                {
                    // Cost is the digit at index 5; for a name without "card", needCrys keeps the
                    // value from the previous card or call.
                    needCrys = bgname[5] - 48;
                }
                // A 'D' at the cost position, 'D' minus 48, is treated as cost 1.
                if (needCrys == 'D' - 48)
                {
                    needCrys = 1;
                }

                // A card is played only if its cost is at most usebl. Example: usebl 3 lets a
                // cost-2 card go; a cost-4 card is skipped.
                if (isScress == true && needCrys >= 0 && needCrys <= usebl)//判断对方是否能出牌
                {
                    // The slot takes the card's sprite, the hand card is destroyed and removed,
                    // and the row is redrawn; break ends the loop, so one call plays at most one
                    // card.
                    cardplayer.GetComponent<Image>().sprite =  bg.GetComponent<Image>().sprite;//目的地获得这个卡牌
                    print("出牌==============");
                    string drop_cards = cardplayer.GetComponent<Image>().sprite.name;
                    Destroy(bg.gameObject);//卡牌销毁
                    cards.Remove(cards[i]);//从牌库移除
                    UpdateShow();
                    // A copied sprite whose name lacks "card" is replaced by noneSpr on the slot.
                    if (!drop_cards.Contains("card"))
                    {
                        cardplayer.GetComponent<Image>().sprite = noneSpr;
                    }
                    else
                    {
                        print("异常的牌的名字" + drop_cards);
                    }
                    break;
                }

        }

        
    }
    // Update is called once per frame
    void Update()
    {
        if (invokes == true)//卡牌调用的关闭取决于卡牌的取消和委托
        {
            // invokes is never reset, so once the timer passes 0.6, CancelInvoke runs every frame
            // and stops any Invoke or InvokeRepeating on this component.
            timer += Time.deltaTime;
            if (timer >= 0.6)
            {
                CancelInvoke();
            }
        }
    }
}
