/*
 * Keeps the enemy hero's hit points and shows them in a child Text label, with E dealing one
 * damage and R healing one as keyboard tests. Start looks up the parent's PlayName, whose name2 is
 * printed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroEnemyCon : MonoBehaviour
{
    Sprite heroenemy;
    PlayName aplay;
    // Start is called before the first frame update

    //主角我们英雄的血量
    private int hpCount = 30;
    public int maxHp = 30;
    public int minHp;
    private Text hplabel;

    void Start()
    {
        aplay = transform.parent.GetComponent<PlayName>();
        heroenemy = gameObject.GetComponent<Image>().sprite;

        hplabel = gameObject.GetComponentInChildren<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        string enemydir = aplay.name2;
        print("英雄的名字是enemy:" + enemydir);
        if (Input.GetKeyDown(KeyCode.E))
        {
            TakeDamage(1);
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            PlusHp(1);
        }
    }
    public void TakeDamage(int damage)
    {
        hpCount -= damage;
      
        if (hpCount <= minHp)
        {
           
        }
        hplabel.text = hpCount + string.Empty;
    }
    public void PlusHp(int hp)
    {
        hpCount += hp;
        // Healing is clamped at maxHp, so 29 plus 5 gives 34 and is stored as 30, while damage has
        // no floor.
        if (hpCount >= maxHp)
        {
            hpCount = maxHp;
        }
        hplabel.text = hpCount + string.Empty;
    }
}
