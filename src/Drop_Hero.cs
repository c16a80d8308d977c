/*
 * Makes the enemy hero a drop target with 30 hp. Dropping any object that has an Image and a
 * Drop_du subtracts that minion's attack from hp. An object named most1 to most4 also sets its
 * matching static enable flag, so it cannot attack again this turn. Update shows hp and, once hp
 * reaches zero or below, shows the win panel; one second later it fades the panel's image and text
 * out and shows the confirm message.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class Drop_Hero : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
    public int hp = 30;//英雄的血量
    public Text hpmAX;
    //结果
    public int atttang;//控制血量的int
    public GameObject Winlowmeg;//结果
    public Text Lowte;//输赢的信息文字

    public GameObject iMageMessage;  //按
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
        string objectname = obj.name;//打出的牌
        
        // The name checks do not return, so a drag with another name skips the flag but still
        // deals damage below.
        if (objectname=="most1")
        {
            EnableDrop.enable.gamecard = EnableDrop.Cardplay.Dropfalse;//已经攻击再同一个回合不能在攻击了
        }
        if (objectname=="most2")
        {
            Enabledrop2.enable2.gamecard = Enabledrop2.Cardplay.Dropfalse;//已经攻击再同一个回合不能在攻击了
        }
        if (objectname=="most3")
        {
            EnableDrop3.enable3.gamecard = EnableDrop3.Cardplay.Dropfalse;//已经攻击再同一个回合不能在攻击了
        }
        if (objectname=="most4")
        {
            EnableDrop4.enable4.gamecard = EnableDrop4.Cardplay.Dropfalse;//已经攻击再同一个回合不能在攻击了
        }

        // Dragged object must have a Drop_du; the text holds a leading space, and a dead minion's
        // empty text reads as 0.
        int.TryParse(eventData.pointerDrag.GetComponent<Drop_du>().Attacks.text, out int attack1);
        print("随从的攻击力" + attack1);
        hp = hp - attack1;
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
        Winlowmeg.SetActive(false);
        iMageMessage.SetActive(false);

    }
    void Update()
    {
        hpmAX.text = hp.ToString();
        // nowHp is hp sent through the label and parsed back, so the check follows hp.
        int nowHp = int.Parse(hpmAX.text);
        if (nowHp <= 0)
        {
            Winlowmeg.SetActive(true);
            Lowte.text = " 恭喜你是你赢了";
            // Runs every frame while hp is at or below zero, so a new ConResult coroutine starts
            // each frame.
            StartCoroutine(ConResult());
        }
    }
    IEnumerator ConResult()
    {

        yield return new WaitForSeconds(1.0f);
        //显示一个确认按钮以及技术游戏
        Winlowmeg.GetComponent<Image>().CrossFadeAlpha(0, 0, false);
        Lowte.GetComponent<Text>().CrossFadeAlpha(0, 0, false);
        iMageMessage.SetActive(true);



    }
}
