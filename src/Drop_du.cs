/*
 * Handles a drop onto a board slot. OnDrop reads cost, attack and life from the Drop2old on the
 * card published in Drop2old.events. It charges crystals through Hero1Start unless this slot
 * already shows a card, and it always shows the card's description through CardChange. On success
 * it copies the card's sprite into the empty slot, removes the card from MyCard, destroys the drag
 * ghost and writes the stats to the child labels. A failed charge makes MyCard refresh its hand
 * instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class Drop_du : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
    private GameObject cardChangeCons, cardChangeCon;
    private Image cardPlaye;
    private GameObject CardMy;
    private GameObject drogexit;//移开消失的图片
    private GameObject icon;//其实就是克隆的那张图片
    public int needCrystel;//需要水晶的数量

    private int harm, hp;
    private Text life;
    public Text Attacks;
    private GameObject hero1;
    private GameObject messageText;//提示信息
    private Text tes;
    private float times;
    private bool isSuccess = false;
    public bool Isreseat;
    private GameObject endtang;
    private bool ismytang;//判断在是我的时候才能执行
    public Sprite Sprially;//水晶的图片
    public void OnDrop(PointerEventData eventData)
    {
        GameObject obj = eventData.pointerDrag;
        if (obj == null)
        {
            return;
        }


        Image image = obj.GetComponent<Image>();
        if (image == null)
            return;
        // The slot needs children named attack and life with Text components; Drop_Hero later
        // parses attack from this label.
        Attacks = transform.Find("attack").GetComponent<Text>();//攻击力
        life = transform.Find("life").GetComponent<Text>();
   
        CardMy = GameObject.Find("MyCard");
        cardChangeCon = GameObject.FindWithTag("Card");
        // A drop here must follow a Drop2old drag, since events stays null until one runs and the
        // next line would throw.
        cardChangeCons = Drop2old.events;//克隆的卡牌
        needCrystel = cardChangeCons.GetComponent<Drop2old>().needCrystel;
        harm = cardChangeCons.GetComponent<Drop2old>().harm;
        hp = cardChangeCons.GetComponent<Drop2old>().hp;
        hero1 = GameObject.Find("HeroStart");
        string spriteName = this.gameObject.GetComponent<Image>().sprite.name;//获得精灵的名字
        // A sprite name that contains card marks the slot as already holding a minion.
        if (spriteName.Contains("card"))
        {
            // isSuccess keeps its value from the last drop here, so an earlier success still lets
            // the code below run.
            Messagea("你不能在召唤更多的随从了了");
            print("不用消耗水晶");
        }
        else
        {
            isSuccess = hero1.GetComponent<Hero1Start>().GetCryStal(needCrystel);//水晶的总数量
        }
        print("牌的水晶多少"+ needCrystel);
        cardChangeCon.GetComponent<CardChange>().touchbutton(obj);//点击解释
        if (isSuccess == true)
        {
            // Checked again, so even a true isSuccess never overwrites a filled slot.
            if (GetComponent<Image>().sprite.name.Contains("card") == false)
            {
                GetComponent<Image>().sprite = obj.GetComponent<Image>().sprite;
                print("牌的变化");
                CardMy.GetComponent<MyCard>().RemoveCard(obj);
                icon = GameObject.Find("icon");
                Destroy(icon);//当牌变化之后把克隆的删除
                print("牌的覆盖");
                print("hp的值是" + hp);
                print("harm的值" + harm);
                // The stats come from the dragged card's Drop2old, not from this slot's sprite
                // name.
                Attacks.text = " " + harm;
                life.text = " " + hp;
            }
            else
            {
                print("无法覆盖");
            }
         
        }
        else
        {
            print("水晶数量不够");
            CardMy.GetComponent<MyCard>().UpdateShow();//充值牌
       
        }
    }
    public void Messagea(string message)
    {
        messageText.SetActive(true);
        // GameObject.Find only returns active objects, so Tes must be active by the time this
        // runs.
        tes = GameObject.Find("Tes").GetComponent<Text>();
        tes.text = message;
        print("不能召唤");
        // Each call starts its own coroutine, which hides messageText two seconds later.
        StartCoroutine(setfalse());
      
    }
    IEnumerator setfalse()
    {
        yield return new WaitForSeconds(2);
        messageText.SetActive(false);
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        GameObject obj = eventData.pointerDrag;
        if (obj == null)
        {
            return;
        }
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        GameObject obj = eventData.pointerDrag;
        if (obj == null)
        {
            return;
        }

    }
    void Start()
    {
        // Found once at start, so Message must be active then; Messagea only toggles it afterward.
        messageText = GameObject.Find("Message");
        endtang = GameObject.Find("Endbutton");
    }
    void Update()
    {

    }
}
