/*
 * Keeps one enemy minion slot's attack and life texts in step with its sprite and its DropFightto
 * fight data. While DropFightto.isBoo is false, the numbers are read from digits in the sprite
 * name; otherwise they are read back from the texts. attackmode then decides whether DropFightto
 * is enabled, whether the life comes from the fight, or whether the slot is cleared.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 敌方卡牌的属性和状态
/// </summary>
public class Enemlattack : MonoBehaviour
{
    private Text harm;
    private Text hp;
    public Sprite sprally;
    public int hpstr;//初始重要属性
    public int harmstr;
    public int lasthp;
    public enum daMeJi
    {
        damejinone,
        damejilife,
        damejideath
    }
    /// <summary>
    /// Set in Awake, so it points to the last instance that woke; Endtang uses it to reset this
    /// slot.
    /// </summary>
    public static Enemlattack _dame2;//单例

    public daMeJi attackmode;  //攻击状态 有没有生命值 有没有死掉

    public int hptext;//改变的text属性
    public int harmtext;
    private bool isBool;

    private void Awake()
    {
        _dame2 = this;
    }
    // Use this for initialization
    void Start()
    {
        harm = transform.Find("attacks").GetComponent<Text>();
        hp = transform.Find("lifes").GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        string card_de = this.gameObject.GetComponent<Image>().sprite.name;
        isBool = this.gameObject.GetComponent<DropFightto>().isBoo;//判断随从指向的位置

        //获得卡牌初始数值
        if (isBool == false)
        {
            if (card_de.Contains("card"))
            {
                // Digits are read by character position: subtracting 48 turns a digit character
                // into its value, e.g. '4' (52) gives 4. Only single-digit values fit, index 9 is
                // life and index 7 is attack.
                hpstr = card_de[9] - 48;//重新赋值
                harmstr = card_de[7] - 48;
                harm.text = harmstr + string.Empty;//字符转换
                hp.text = hpstr + string.Empty;
                // Parsing the just-written text keeps hptext and harmtext equal to the values on
                // screen.
                hptext = int.Parse(hp.text);//设置该卡牌的text属性
                harmtext = int.Parse(harm.text);
            }
            else
            {
                hp.text = string.Empty;
                harm.text = string.Empty;
                this.gameObject.GetComponent<Image>().sprite.name = "ally_taunt_d";
            }
        }
        else
        {
            // An empty text, as on a dead or empty slot, reads as 0.
            int.TryParse(hp.text, out hptext);//设置该卡牌的text属性
            int.TryParse(harm.text, out harmtext);
        }
        //攻击状态
        switch (attackmode)
        {
            case daMeJi.damejinone:
                this.gameObject.GetComponent<DropFightto>().enabled = true;
                break;
            // In damejilife the life shown comes from DropFightto, and a value below 1 swaps the
            // sprite to sprally, so next frame the name check finds no card.
            case daMeJi.damejilife:
                if (card_de.Contains("card"))
                {
                    hptext = this.gameObject.GetComponent<DropFightto>().hptext;//接收加使用过的数值
                    hp.text = hptext + string.Empty;
                    int hpsd = int.Parse(hp.text);
                    print("随从打斗主要的值:" + hpsd + "-------------------------------------------");
                    if (hpsd < 1)//生命值判断
                    {
                        this.gameObject.GetComponent<Image>().sprite = sprally;
                    }
                }
                break;
            // Death empties the slot and stops drops on it until attackmode goes back to
            // damejinone.
            case daMeJi.damejideath:
                this.gameObject.GetComponent<Image>().sprite = sprally;
                harm.text = string.Empty;
                hp.text = string.Empty;
                this.gameObject.GetComponent<DropFightto>().enabled = false;//脚本禁用
                break;
        }
    }
}
