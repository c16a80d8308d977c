using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

/// <summary>
/// Same logic as EnableDrop, used for slot most2 and Playermost4, without a death sprite field.
/// </summary>
public class Enabledrop2 : MonoBehaviour
{

    /// <summary>
    /// 防止无限回调
    /// </summary>
    public static Enabledrop2 enable2;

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
    /// 敌人攻击之后赋值，牌数
    /// </summary>
    public int playerhps;
    /// <summary>
    /// 卡牌的三种状态
    /// </summary>
    public Cardplay gamecard = Cardplay.Dropfalse;

    private void Awake()
    {
        // The static field holds the last Awake's instance.
        enable2 = this;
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
        // These strings track the shown text every frame, including empty text after death.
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
                // Fightun enables FightDrop, and Drop_du only for an empty or dead slot.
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
            // Empty strings here read as 0 where the drop handlers parse life and harm.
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
