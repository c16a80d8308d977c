/*
 * Works like DropFightto but takes the target's attack and life from EnemyDrop on this object and
 * records each result in the static EnemyDrop._dame.attackmode. OnDrop checks the drag and calls
 * OnPointerEnter, which branches on the dragged minion's name, computes both sides' remaining
 * life, updates a mosttext label and the minion's playerhps, and destroys the icon object.
 * MostMove1 to MostMove4 apply the same exchange to fixed Playermost slots with no drag, MostMove5
 * subtracts this card's attack from the player hero, and Update zeroes the cached numbers whenever
 * this object's sprite is not a card.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Drop target for an enemy card or the enemy hero: when one of the player's four minions is
/// dropped on it, both sides trade damage and the dead side switches to the sprially sprite.
/// </summary>
public class Dropfightenemy : MonoBehaviour, IDropHandler, IPointerExitHandler
{
    //血量
    private Text hps;
    //伤害
    private Text attacks;
    //拖动时所带的装备的伤害
    public string harm;
    //装备血量
    public string life;
    /// <summary>
    /// Printed by OnDrop; no method in this class assigns it.
    /// </summary>
    public int lasthp;
    public bool isBoo;
    //敌人的血量
    public int enemylasthp;
    //检测敌人和你打完以后还能不能碰
    private bool isenable;
    //结束游戏
    private GameObject endbutton;
    /// <summary>
    /// Must carry HeroPlayer, whose hpstr MostMove5 lowers.
    /// </summary>
    public GameObject PlayerHero;
    //是否主战怪打其他随从，只有在一方死亡以后，牌消失需要status为true
    private bool istang3;
    /// <summary>
    /// Target attack from EnemyDrop.harmtext, or 100 when the target's sprite name lacks card,
    /// which every branch reads as no fight.
    /// </summary>
    public int cardharm;
    /// <summary>
    /// Target life from EnemyDrop.hptext; refreshed only for a card target.
    /// </summary>
    public int cardlife;
    /// <summary>
    /// Dragged minion's attack and life, parsed per branch from its component's string fields;
    /// Update resets them to 0 when this object is not a card.
    /// </summary>
    public int playerharm;
    public int playerhp;
    /// <summary>
    /// Target life after the hit when it survives: cardlife 7 minus playerharm 2 stores 5. When the
    /// target dies it keeps its previous value.
    /// </summary>
    public int hptext;
    //更换图片
    public int playerhps;
    /// <summary>
    /// Sprite that marks a player minion as dead.
    /// </summary>
    public Sprite sprially;
    //点我方卡片，卡片上的要改变的数
    public Text mosttext1;
    /// <summary>
    /// The most2 branch writes mosttext4 and the most4 branch mosttext2; MostMove2 and MostMove4
    /// use mosttext2 and mosttext4.
    /// </summary>
    public Text mosttext2;
    public Text mosttext3;
    public Text mosttext4;
    /// 随从的位置

    

    //检测卡牌的上front随从
    public GameObject Playermost1;
    /// <summary>
    /// Components expected by MostMove: EnableDrop on Playermost1, EnableDrop4 on Playermost2,
    /// EnableDrop3 on Playermost3, Enabledrop2 on Playermost4.
    /// </summary>
    public GameObject Playermost2;
    public GameObject Playermost3;
    public GameObject Playermost4;

    /// <summary>
    /// Checks that the dragged object has an Image, logs lasthp and runs the exchange in
    /// OnPointerEnter, so only a drop trades damage, not a pointer passing over.
    /// </summary>
    public void OnDrop(PointerEventData eventData)
    {
        GameObject draggedObject = eventData.pointerDrag;
        if (draggedObject == null)
        {
            return;
        }

        // Drags of objects without an Image are ignored before any state changes.
        Image g = draggedObject.GetComponent<Image>();

        if (g == null)
        {
            return;
        }
        
        print("最后的血量"+lasthp);
        OnPointerEnter(eventData);

    }
    /// <summary>
    /// 我方卡拖动，敌人掉血
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerEnter(PointerEventData eventData)
    {
        GameObject draggedObject = eventData.pointerDrag;

        // Guards calls that arrive without a drag; OnDrop has already checked this, but the method
        // is public.
        if (draggedObject == null)
        {
            return;
        }
        string objectname = draggedObject.name;
        // A sprite name containing card marks an enemy minion with EnemyDrop numbers; any other
        // sprite, such as the enemy hero, takes the cardharm 100 path and trades no damage.
        string enemyrole = this.gameObject.GetComponent<Image>().sprite.name;

       
        //检测我是不是拖动项
        if (enemyrole.Contains("card"))
        {
            //如果是拖动项的话获取牌的攻击力和血量
            cardharm = this.gameObject.GetComponent<EnemyDrop>().harmtext;
            // cardlife is refreshed only here, so for a non-card target it keeps the last value;
            // the branches never read it then.
            cardlife = this.gameObject.GetComponent<EnemyDrop>().hptext;
        }
        else
        {
            cardharm = 100;
        }

        print("------------------------------" + objectname);
        //检测拖动谁，决定我方卡的状态
        if (objectname == "most1")
        {
            //如果是随从拖动后，之前的拖动项程序使用权回来
            EnableDrop.enable.gamecard = EnableDrop.Cardplay.Dropfalse;
            // The Dropfalse just set on the static EnableDrop.enable makes its Update switch
            // FightDrop off and Drop_du on even when no fight follows, because cardharm 100 skips
            // straight to damejinone.
            if (cardharm != 100)
            {
                // A dead minion's empty text reads as 0, so it deals no damage.
                int.TryParse(draggedObject.GetComponent<EnableDrop>().harm, out playerharm);
                int.TryParse(draggedObject.GetComponent<EnableDrop>().life, out playerhp);
              
                // A tie kills the target: cardlife 3 against playerharm 3 gives damejideath;
                // cardlife 7 against 2 gives damejilife and hptext 5.
                if (cardlife <= playerharm)
                {
                    EnemyDrop._dame.attackmode = EnemyDrop.daMeJi.damejideath;
                   
                }
                else
                {
                    // hptext stays on this component; EnemyDrop.hptext itself is not changed here.
                    hptext = cardlife - playerharm;
                    print("随从打斗牌的值" + hptext + "===========================================");
                    EnemyDrop._dame.attackmode = EnemyDrop.daMeJi.damejilife;
                    
                }

                //换图，让它死
                if (playerhp <= cardharm)
                {
                    // The minion also dies on a tie: playerhp 2 against cardharm 2 swaps to
                    // sprially, leaving mosttext1 and playerhps unchanged; playerhp 5 against
                    // cardharm 2 instead gives playerhps 3, written to mosttext1 and the dragged
                    // EnableDrop.
                    draggedObject.GetComponent<Image>().sprite = sprially;

                }
                else
                {
                    //如果有剩余的再重新计算一下
                    playerhps = playerhp - cardharm;


                    //重新装回
                    mosttext1.text = playerhps + string.Empty;

                    if (playerhps <= 0)
                    {
                        draggedObject.GetComponent<Image>().sprite = sprially;
                    }
                    //敌人起来重新赋值
                    draggedObject.GetComponent<EnableDrop>().playerhps = playerhps;

                }



            }

            else
            {
                //什么也不做
                EnemyDrop._dame.attackmode = EnemyDrop.daMeJi.damejinone;

            }
            // Each named branch ends by destroying the first scene object named icon, whether or
            // not damage was traded.
            GameObject Icon = GameObject.Find("icon");
            Destroy(Icon);
        }

       
        // The four name checks are separate ifs; a dragged name can match only one of them.
        if (objectname == "most3")
        {
            //如果是随从拖动后，之前的拖动项程序使用权回来
            EnableDrop3.enable3.gamecard = EnableDrop3.Cardplay.Dropfalse;
            // Same exchange as most1 through EnableDrop3, reporting to mosttext3.
            if (cardharm != 100)
            {
                int.TryParse(draggedObject.GetComponent<EnableDrop3>().harm, out playerharm);
                int.TryParse(draggedObject.GetComponent<EnableDrop3>().life, out playerhp);

                if (cardlife <= playerharm)
                {
                    EnemyDrop._dame.attackmode = EnemyDrop.daMeJi.damejideath;

                }
                else
                {
                    hptext = cardlife - playerharm;
                    print("随从打斗牌的值" + hptext + "===========================================");
                    EnemyDrop._dame.attackmode = EnemyDrop.daMeJi.damejilife;

                }

                //换图，让它死
                if (playerhp <= cardharm)
                {
                    draggedObject.GetComponent<Image>().sprite = sprially;

                }
                else
                {
                    //如果有剩余的再重新计算一下
                    playerhps = playerhp - cardharm;


                    //重新装回
                    mosttext3.text = playerhps + string.Empty;

                    if (playerhps <= 0)
                    {
                        draggedObject.GetComponent<Image>().sprite = sprially;

                    }
                    //敌人起来重新赋值
                    draggedObject.GetComponent<EnableDrop3>().playerhps = playerhps;

                }



            }

            else
            {
                //什么也不做
                EnemyDrop._dame.attackmode = EnemyDrop.daMeJi.damejinone;

            }
            GameObject Icon = GameObject.Find("icon");
            Destroy(Icon);


        }

        if (objectname == "most2")
        {
            //如果是随从拖动后，之前的拖动项程序使用权回来
            Enabledrop2.enable2.gamecard = Enabledrop2.Cardplay.Dropfalse;
            // Same exchange through Enabledrop2; remaining life is written to mosttext4.
            if (cardharm != 100)
            {
                int.TryParse(draggedObject.GetComponent<Enabledrop2>().harm, out playerharm);
                int.TryParse(draggedObject.GetComponent<Enabledrop2>().life, out playerhp);

                if (cardlife <= playerharm)
                {
                    EnemyDrop._dame.attackmode = EnemyDrop.daMeJi.damejideath;

                }
                else
                {
                    hptext = cardlife - playerharm;
                    print("随从打斗牌的值" + hptext + "===========================================");
                    EnemyDrop._dame.attackmode = EnemyDrop.daMeJi.damejilife;

                }

                //换图，让它死
                if (playerhp <= cardharm)
                {
                    draggedObject.GetComponent<Image>().sprite = sprially;

                }
                else
                {
                    //如果有剩余的再重新计算一下
                    playerhps = playerhp - cardharm;


                    //重新装回
                    mosttext4.text = playerhps + string.Empty;

                    if (playerhps <= 0)
                    {
                        draggedObject.GetComponent<Image>().sprite = sprially;
                    }
                    //敌人起来重新赋值
                    draggedObject.GetComponent<Enabledrop2>().playerhps = playerhps;

                }



            }

            else
            {
                //什么也不做
                EnemyDrop._dame.attackmode = EnemyDrop.daMeJi.damejinone;

            }
            GameObject Icon = GameObject.Find("icon");
            Destroy(Icon);

           
        }
        if (objectname == "most4")
        {
            //如果是随从拖动后，之前的拖动项程序使用权回来
            EnableDrop4.enable4.gamecard = EnableDrop4.Cardplay.Dropfalse;
            // Same exchange through EnableDrop4; remaining life is written to mosttext2.
            if (cardharm != 100)
            {
                int.TryParse(draggedObject.GetComponent<EnableDrop4>().harm, out playerharm);
                int.TryParse(draggedObject.GetComponent<EnableDrop4>().life, out playerhp);

                if (cardlife <= playerharm)
                {
                    EnemyDrop._dame.attackmode = EnemyDrop.daMeJi.damejideath;

                }
                else
                {
                    hptext = cardlife - playerharm;
                    print("随从打斗牌的值" + hptext + "===========================================");
                    EnemyDrop._dame.attackmode = EnemyDrop.daMeJi.damejilife;

                }

                //换图，让它死
                if (playerhp <= cardharm)
                {
                    draggedObject.GetComponent<Image>().sprite = sprially;

                }
                else
                {
                    //如果有剩余的再重新计算一下
                    playerhps = playerhp - cardharm;


                    //重新装回
                    mosttext2.text = playerhps + string.Empty;

                    if (playerhps <= 0)
                    {
                        draggedObject.GetComponent<Image>().sprite = sprially;

                    }
                    //敌人起来重新赋值
                    draggedObject.GetComponent<EnableDrop4>().playerhps = playerhps;

                }



            }

            else
            {
                //什么也不做
                EnemyDrop._dame.attackmode = EnemyDrop.daMeJi.damejinone;

            }
            GameObject Icon = GameObject.Find("icon");
            Destroy(Icon);

        }
    }



    //敌人前台一号随从随从攻击玩家一号随从，玩家一号随从敌人一号随从死亡
    public void MostMove1()
    {
        // int.Parse throws FormatException on empty or non-numeric text, and EnableDrop empties
        // the texts once the sprite stops being a card, so this needs a living minion in
        // Playermost1.
        int life_card = int.Parse(Playermost1.GetComponent<EnableDrop>().life);
        int harm_card = int.Parse(Playermost1.GetComponent<EnableDrop>().harm);
        print("玩家的生命值" + life_card);
        // Enemy numbers come from EnemyDrop on this object; equal damage and life kill on either
        // side, as in the drop path.
        int Enemy_hp = this.gameObject.GetComponent<EnemyDrop>().hptext;
        int Enemy_harm = this.gameObject.GetComponent<EnemyDrop>().harmtext;
        print("我方的生命值" + Enemy_hp);

        if (Enemy_hp <= harm_card)
        {
            EnemyDrop._dame.attackmode = EnemyDrop.daMeJi.damejideath;

        }
        else
        {
            // hptext is written only when the target survives; on death it keeps whatever the last
            // fight left.
            hptext = Enemy_hp - harm_card;
            EnemyDrop._dame.attackmode = EnemyDrop.daMeJi.damejilife;

        }

        //换图，让它死
        if (life_card <= Enemy_harm)
        {
            // Dead minion: only the sprite changes, so its label and playerhps keep their old
            // values.
            Playermost1.GetComponent<Image>().sprite = sprially;

        }
        else
        {
            //如果有剩余的再重新计算一下
            playerhps = life_card - Enemy_harm;
            //重新装回
            mosttext1.text = playerhps + string.Empty;

            if (playerhps <= 0)
            {
                Playermost1.GetComponent<Image>().sprite = sprially;
            }
            //敌人起来重新赋值
            Playermost1.GetComponent<EnableDrop>().playerhps = playerhps;

        }

    }

    //敌人前台二号随从随从攻击玩家一号随从，玩家随从敌人二号随从死亡
    public void MostMove2()
    {
        // Reads Playermost2 through EnableDrop4 and reports to mosttext2; its life and harm
        // strings must also parse as integers.
        int life_card = int.Parse(Playermost2.GetComponent<EnableDrop4>().life);
        int harm_card = int.Parse(Playermost2.GetComponent<EnableDrop4>().harm);

        int Enemy_hp = this.gameObject.GetComponent<EnemyDrop>().hptext;
        int Enemy_harm = this.gameObject.GetComponent<EnemyDrop>().harmtext;

        if (Enemy_hp <= harm_card)
        {
            EnemyDrop._dame.attackmode = EnemyDrop.daMeJi.damejideath;

        }
        else
        {
            hptext = Enemy_hp - harm_card;
            EnemyDrop._dame.attackmode = EnemyDrop.daMeJi.damejilife;

        }

        //换图，让它死
        if (life_card <= Enemy_harm)
        {
            Playermost2.GetComponent<Image>().sprite = sprially;

        }
        else
        {
            //如果有剩余的再重新计算一下
            playerhps = life_card - Enemy_harm;
            //重新装回
            mosttext2.text = playerhps + string.Empty;

            if (playerhps <= 0)
            {
                Playermost2.GetComponent<Image>().sprite = sprially;
            }
            //敌人起来重新赋值
            Playermost2.GetComponent<EnableDrop4>().playerhps = playerhps;

        }

    }

    //敌人前台三号随从随从攻击玩家一号随从，玩家随从敌人三号随从死亡
    public void MostMove3()
    {
        // Reads Playermost3 through EnableDrop3 and reports to mosttext3.
        int life_card = int.Parse(Playermost3.GetComponent<EnableDrop3>().life);
        int harm_card = int.Parse(Playermost3.GetComponent<EnableDrop3>().harm);

        int Enemy_hp = this.gameObject.GetComponent<EnemyDrop>().hptext;
        int Enemy_harm = this.gameObject.GetComponent<EnemyDrop>().harmtext;

        if (Enemy_hp <= harm_card)
        {
            EnemyDrop._dame.attackmode = EnemyDrop.daMeJi.damejideath;

        }
        else
        {
            hptext = Enemy_hp - harm_card;
            EnemyDrop._dame.attackmode = EnemyDrop.daMeJi.damejilife;

        }

        //换图，让它死
        if (life_card <= Enemy_harm)
        {
            Playermost3.GetComponent<Image>().sprite = sprially;

        }
        else
        {
            //如果有剩余的再重新计算一下
            playerhps = life_card - Enemy_harm;
            //重新装回
            mosttext3.text = playerhps + string.Empty;

            if (playerhps <= 0)
            {
                Playermost3.GetComponent<Image>().sprite = sprially;
            }
            //敌人起来重新赋值
            Playermost3.GetComponent<EnableDrop3>().playerhps = playerhps;

        }

    }
    //敌人前台四号随从随从攻击玩家一号随从，玩家随从敌人四号随从死亡
    public void MostMove4()
    {
        // Reads Playermost4 through Enabledrop2 and reports to mosttext4.
        int life_card = int.Parse(Playermost4.GetComponent<Enabledrop2>().life);
        int harm_card = int.Parse(Playermost4.GetComponent<Enabledrop2>().harm);

        int Enemy_hp = this.gameObject.GetComponent<EnemyDrop>().hptext;
        int Enemy_harm = this.gameObject.GetComponent<EnemyDrop>().harmtext;

        if (Enemy_hp <= harm_card)
        {
            EnemyDrop._dame.attackmode = EnemyDrop.daMeJi.damejideath;

        }
        else
        {
            hptext = Enemy_hp - harm_card;
            EnemyDrop._dame.attackmode = EnemyDrop.daMeJi.damejilife;

        }

        //换图，让它死
        if (life_card <= Enemy_harm)
        {
            Playermost4.GetComponent<Image>().sprite = sprially;

        }
        else
        {
            //如果有剩余的再重新计算一下
            playerhps = life_card - Enemy_harm;
            //重新装回
            mosttext4.text = playerhps + string.Empty;

            if (playerhps <= 0)
            {
                Playermost4.GetComponent<Image>().sprite = sprially;
            }
            //敌人起来重新赋值
            Playermost4.GetComponent<Enabledrop2>().playerhps = playerhps;

        }

    }

    //敌人前台五号随从随从攻击玩家一号英雄
    public void MostMove5()
    {
        // Subtracts this card's attack from the hero's hpstr with no floor; hpstr 4 and harmtext 6
        // store -2.
        int life_card = PlayerHero.GetComponent<HeroPlayer>().hpstr;
        int Enemy_harm=this.gameObject.GetComponent<EnemyDrop>().harmtext;
        life_card = life_card - Enemy_harm;
       
        PlayerHero.GetComponent<HeroPlayer>().hpstr = life_card;
    }
    /// <summary>
    /// Only while a drag is active: leaving this target removes the icon object.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        GameObject draggedObject = eventData.pointerDrag;
        if (draggedObject == null)
        {
            return;
        }
        GameObject Icon = GameObject.Find("icon");
        Destroy(Icon);
    }


    
    /// <summary>
    /// Looks up child Texts lifes and attacks and the scene's Endbutton; a missing child makes
    /// transform.Find return null and GetComponent throw.
    /// </summary>
    void Start () {
        hps = gameObject.transform.Find("lifes").GetComponent<Text>();
        attacks = gameObject.transform.Find("attacks").GetComponent<Text>();
        endbutton = GameObject.Find("Endbutton");
    }
	
	
	/// <summary>
	/// Each frame, a sprite name without card resets cardharm, cardlife, playerhp and playerharm to
	/// 0; hptext and playerhps are left alone.
	/// </summary>
	void Update () {
        string mosts = this.gameObject.GetComponent<Image>().sprite.name;

        if (!mosts.Contains("card"))

        {
            cardharm = 0;
            cardlife = 0;
            playerhp = 0;
            playerharm = 0;
        }

    }
}
