/*
 * Runs the turn switch on the end button and picks the enemy minions' attack animations. Start
 * subscribes to the new-round event, starts the opening deal for both hands and sets the game
 * state to PlayCard. Update caches the sprite names of four friendly and two enemy slots every
 * frame; a name containing "card" marks an occupied slot. A click while the label shows the
 * end-turn text hands the turn to the enemy: crystals are checked, the enemy draws and plays,
 * occupied friendly slots switch to Fightun and each enemy slot picks an attack. changtang then
 * hands the turn back after 1.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Endtang : MonoBehaviour
{

    private Text endtext;
    /// <summary>
    /// Set by each click that passes the guard and cleared in changtang once the turn is handed
    /// back; while it is true, OnEndButton does nothing.
    /// </summary>
    private bool tang;//切换休息状态
    private GameObject mycard;
    private GameObject enemycard;
    public bool isScess;
    private GameObject enemystate;
    private float times;//添加时间间隔
    public GameObject most1;//友方图标名字
    public GameObject most2;
    public GameObject most3;
    public GameObject most4;
    public string most1name;
    public GameObject enemymost1;//敌方图标名字
    public GameObject enemymost2;
    private Animator enemyAnt1;//对应敌方动画
    private Animator enemyAnt2;
    /// <summary>
    /// Filled by Update from the friendly slot sprites; OnEndButton and MoveAttack1/2 read these,
    /// so they hold the names from the last frame before the click.
    /// </summary>
    private string move1;//存储友方图标名字
    private string move2;
    private string move3;
    private string move4;
    /// <summary>
    /// Filled by Update from the two enemy slots; MoveAttack1 uses the first, MoveAttack2 the
    /// second.
    /// </summary>
    private string enemyMostC1;//敌方图标名字
    private string enemyMostC2;
    // Use this for initialization
    void Start()
    {
        endtext = GetComponentInChildren<Text>();
        mycard = GameObject.Find("MyCard");
        enemycard = GameObject.Find("EnemyCard");
        enemystate = GameObject.Find("EnemyState");
        // Subscribed before the deals start, so OnNewGroun sees every round start after this
        // point.
        GameControllerMe._instatic.onNewRound += OnNewGroun;
        mycard.GetComponent<MyCard>().invokesp();
        enemycard.GetComponent<EnemyCard>().invokesp();
        GameControllerMe._instatic.gameState = GameControllerMe.GameState.PlayCard;

        enemyAnt1 = enemymost1.GetComponent<Animator>();
        enemyAnt2 = enemymost2.GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        // The names are read again each frame because sprites change when cards are played, fight
        // or die.
        move1 = most1.GetComponent<Image>().sprite.name;
        move2 = most2.GetComponent<Image>().sprite.name;
        move3 = most3.GetComponent<Image>().sprite.name;
        move4 = most4.GetComponent<Image>().sprite.name;
        enemyMostC1 = enemymost1.GetComponent<Image>().sprite.name;
        enemyMostC2 = enemymost2.GetComponent<Image>().sprite.name;

    }
    public void OnEndButton()
    {

        if (tang == false)
        {
            if (endtext.text == "结束回合")//切换回合状态
            {
                endtext.text = "对方回合";

                // The crystal count is checked by GetCryStal, and both results go to EnemyCard
                // before GetCardFour, because the play step inside GetCardFour reads isScress and
                // usebl.
                int blie = enemystate.GetComponent<Hero2Crys>().useBlieNumber;
                isScess = enemystate.GetComponent<Hero2Crys>().GetCryStal(blie);
                enemycard.GetComponent<EnemyCard>().isScress = isScess;
                enemycard.GetComponent<EnemyCard>().usebl = blie;
                enemycard.GetComponent<EnemyCard>().GetCardFour();



                // Only occupied friendly slots are switched to Fightun, which lets them start an
                // attack drag; empty slots keep their current mode.
                if (move1.Contains("card"))
                {

                    EnableDrop.enable.gamecard = EnableDrop.Cardplay.Fightun;
                }
                if (move2.Contains("card"))
                {
                    Enabledrop2.enable2.gamecard = Enabledrop2.Cardplay.Fightun;
                }
                if (move3.Contains("card"))
                {
                    EnableDrop3.enable3.gamecard = EnableDrop3.Cardplay.Fightun;
                }
                if (move4.Contains("card"))
                {
                    EnableDrop4.enable4.gamecard = EnableDrop4.Cardplay.Fightun;
                }
                // TransFromPlay is called here for the switch to the enemy and again in changtang
                // for the switch back.
                GameControllerMe._instatic.TransFromPlay();
                // The enemy attacks are chosen after the friendly slots were flagged, using the
                // names cached by Update.
                MoveAttack1();
                MoveAttack2();
            }
            tang = true;
            // Started once per switch; clicks while tang is true start no second one.
            StartCoroutine(changtang());
        }
    }
    IEnumerator changtang()
    {
        // The turn is handed back only if the label still shows the enemy-turn text after the
        // wait; the player then draws and the state switches again.
        yield return new WaitForSeconds(1.2f);
        if (endtext.text == "对方回合")
        {
            endtext.text = "结束回合";
            mycard.GetComponent<MyCard>().GetCardFour();
            GameControllerMe._instatic.TransFromPlay();
            // These locals shadow the fields and read the enemy slots fresh, since a slot may have
            // been emptied during the fight.
            string move1 = enemymost1.GetComponent<Image>().sprite.name;
            string move2 = enemymost2.GetComponent<Image>().sprite.name;
            // An enemy slot that is now empty gets damejinone, which turns its drop script back on
            // through EnemyDrop or Enemlattack.
            if (!move1.Contains("card"))
            {
                EnemyDrop._dame.attackmode = EnemyDrop.daMeJi.damejinone;
            }
            if (!move2.Contains("card"))
            {
                Enemlattack._dame2.attackmode = Enemlattack.daMeJi.damejinone;
            }
            // Both animators go back to 0; the two controllers use different parameter names,
            // ActionS and Action.
            enemyAnt1.SetInteger("ActionS", 0);
            enemyAnt2.SetInteger("Action", 0);

            tang = false;

        }

    }
    //敌方随从攻击逻辑
    public void MoveAttack1()
    {
        // Random.Range with ints excludes the upper bound, so move is 1 to 4. Each value targets
        // one friendly slot: 1 is most1, 2 is most4, 3 is most3, 4 is most2. An occupied enemy
        // slot facing an occupied target gets ActionS equal to move, an empty target gives 5, an
        // empty enemy slot gives 0. Example: move 2 with most4 empty and enemymost1 holding a card
        // sets ActionS to 5.
        int move = UnityEngine.Random.Range(1, 5);//对应动画切换
        //要攻击我方 随机选一个进行攻击
        if (move == 1 && move1.Contains("card") && enemyMostC1.Contains("card"))
        {
            enemyAnt1.SetInteger("ActionS", 1);
        }
        else if (move == 1 && enemyMostC1.Contains("card") && !move1.Contains("card"))
        {
            enemyAnt1.SetInteger("ActionS", 5);
        }
        else if (move == 1 && !enemyMostC1.Contains("card"))
        {
            enemyAnt1.SetInteger("ActionS", 0);
        }
        if (move == 2 && move4.Contains("card") && enemyMostC1.Contains("card"))
        {
            enemyAnt1.SetInteger("ActionS", 2);
        }
        else if (move == 2 && enemyMostC1.Contains("card") && !move4.Contains("card"))
        {
            enemyAnt1.SetInteger("ActionS", 5);
        }
        else if (move == 2 && !enemyMostC1.Contains("card"))
        {
            enemyAnt1.SetInteger("ActionS", 0);
        }
        if (move == 3 && move3.Contains("card") && enemyMostC1.Contains("card"))
        {
            enemyAnt1.SetInteger("ActionS", 3);
        }
        else if (move == 3 && enemyMostC1.Contains("card") && !move3.Contains("card"))
        {
            enemyAnt1.SetInteger("ActionS", 5);
        }
        else if (move == 3 && !enemyMostC1.Contains("card"))
        {
            enemyAnt1.SetInteger("ActionS", 0);
        }
        if (move == 4 && move2.Contains("card") && enemyMostC1.Contains("card"))
        {
            enemyAnt1.SetInteger("ActionS", 4);
        }
        else if (move == 4 && enemyMostC1.Contains("card") && !move2.Contains("card"))
        {
            enemyAnt1.SetInteger("ActionS", 5);
        }
        else if (move == 4 && !enemyMostC1.Contains("card"))
        {
            enemyAnt1.SetInteger("ActionS", 0);
        }
        if (move == 5 && enemyMostC1.Contains("card"))
        {
            enemyAnt1.SetInteger("ActionS", 5);
        }
        else if (move == 5 && !enemyMostC1.Contains("card"))
        {
            enemyAnt1.SetInteger("ActionS", 0);
        }
    }
    public void MoveAttack2()
    {
        // Same choice as MoveAttack1 for the second enemy slot, checked against enemyMostC2 and
        // written to the parameter Action.
        int move = UnityEngine.Random.Range(1, 5);
        if (move == 1 && move1.Contains("card") && enemyMostC2.Contains("card"))
        {
            enemyAnt2.SetInteger("Action", 1);
        }
        else if (move == 1 && enemyMostC2.Contains("card") && !move1.Contains("card"))
        {
            enemyAnt2.SetInteger("Action", 5);
        }
        else if (move == 1 && !enemyMostC2.Contains("card"))
        {
            enemyAnt2.SetInteger("Action", 0);
        }
        if (move == 2 && move4.Contains("card") && enemyMostC2.Contains("card"))
        {
            enemyAnt2.SetInteger("Action", 2);
        }
        else if (move == 2 && enemyMostC2.Contains("card") && !move4.Contains("card"))
        {
            enemyAnt2.SetInteger("Action", 5);
        }
        else if (move == 2 && !enemyMostC2.Contains("card"))
        {
            enemyAnt2.SetInteger("Action", 0);
        }
        if (move == 3 && move3.Contains("card") && enemyMostC2.Contains("card"))
        {
            enemyAnt2.SetInteger("Action", 3);
        }
        else if (move == 3 && enemyMostC2.Contains("card") && !move3.Contains("card"))
        {
            enemyAnt2.SetInteger("Action", 5);
        }
        else if (move == 3 && !enemyMostC2.Contains("card"))
        {
            enemyAnt2.SetInteger("Action", 0);
        }
        if (move == 4 && move2.Contains("card") && enemyMostC2.Contains("card"))
        {
            enemyAnt2.SetInteger("Action", 4);
        }
        else if (move == 4 && enemyMostC2.Contains("card") && !move2.Contains("card"))
        {
            enemyAnt2.SetInteger("Action", 5);
        }
        else if (move == 4 && !enemyMostC2.Contains("card"))
        {
            enemyAnt2.SetInteger("Action", 0);
        }
        if (move == 5 && enemyMostC2.Contains("card"))
        {
            enemyAnt2.SetInteger("Action", 5);
        }
        else if (move == 5 && !enemyMostC2.Contains("card"))
        {
            enemyAnt2.SetInteger("Action", 0);
        }
    }
    /// <summary>
    /// 回合开始事件
    /// </summary>
    public void OnNewGroun(string heroname)
    {
        // Only hero1's round start resets the label; any other name leaves it as it is.
        if (heroname == "hero1")
        {
            endtext.text = "结束回合";
        }
    }
}
