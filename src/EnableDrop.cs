using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

/// <summary>
/// Player minion in slot most1: each frame it copies its shown stats into strings and switches its
/// drag and fight components on or off according to gamecard.
/// </summary>
public class EnableDrop : MonoBehaviour
{

    /// <summary>
    /// 防止无限回调
    /// </summary>
    public static EnableDrop enable;

    /// <summary>
    /// 结束游戏
    /// </summary>
    GameObject endbutton;
    /// <summary>
    /// 随从的血
    /// </summary>
    public string life;
    /// <summary>
    /// 随从的攻
    /// </summary>
    public string harm;
    /// <summary>
    /// 血量显示框
    /// </summary>
    private Text hp;
    /// <summary>
    /// 攻击力显示框
    /// </summary>
    private Text attack;

    /// <summary>
    /// 敌人攻击后赋值
    /// </summary>
    public int playerhps;
    /// <summary>
    /// 敌人死亡后，更换的图片
    /// </summary>
    public Sprite spritally;
    /// <summary>
    /// 卡牌的三种状态
    /// </summary>
    public Cardplay gamecard = Cardplay.Dropfalse;

    private void Awake()
    {
        // With several instances in the scene, the static field ends up holding whichever Awake
        // ran last.
        enable = this;
    }

    private void Start()
    {
        //结束游戏
        endbutton = GameObject.Find("Endbutton");
        //在脚本对象下面去找到他的攻击和血量
        hp = this.gameObject.transform.Find("life").GetComponent<Text>();
        attack = this.gameObject.transform.Find("attack").GetComponent<Text>();
    }

    private void Update()
    {
        /// <summary>
        /// 每次取卡牌的血量和伤害
        /// </summary>
         
        harm = attack.text;
        // life and harm mirror the text every frame, so other scripts that parse them see what the
        // card shows, including empty text once the card is dead.
        life = hp.text;
        
        switch (gamecard)
        {
            //给我方拖动顺序
            case Cardplay.Dropfalse:
                this.gameObject.GetComponent<FightDrop>().enabled = false;
                this.gameObject.GetComponent<Drop_du>().enabled = true;
                break;
            //这个随从可以战斗了，拖动会被禁止
            case Cardplay.Fightun:
                // A living minion's slot takes no dropped card; a dead one's is open again.
                this.gameObject.GetComponent<FightDrop>().enabled = true;
                this.gameObject.GetComponent<Drop_du>().enabled = !this.gameObject.GetComponent<Image>().sprite.name.Contains("card");
                break;

            case Cardplay.Endplayer:
                this.gameObject.GetComponent<FightDrop>().enabled = false;
                this.gameObject.GetComponent<Drop_du>().enabled = false;
                break;

            default:
                print("应该没有了");
                break;
        }

        //简单点，直接判断牌的图片是不是随从，卡牌上的属性都会消失
        string mosts = this.gameObject.GetComponent<Image>().sprite.name;
        if (!mosts.Contains("card"))
        {
            // Blank texts here read as 0 where the drop handlers parse life and harm.
            attack.text = string.Empty;
            hp.text = string.Empty;
        }

       }

    //三种卡牌状态
    public enum Cardplay
    {

        Dropfalse,

        Fightun,

        Endplayer
    }

}
