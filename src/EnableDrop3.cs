using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Per-frame sync of one player board slot: it applies gamecard to the slot's drag components and
/// blanks the stat texts of an empty slot. Awake stores the last instance as enable3.
/// </summary>
public class EnableDrop3 : MonoBehaviour
{
    public static EnableDrop3 enable3;
    public enum Cardplay
    {
        Dropfalse,
        Fightun,
        Endplayer
    }
    private GameObject endbutton;
    public string life;
    public string harm;
    private Text hp;
    private Text attack;
    public int playerhps;
    public Cardplay gamecard;
    // Use this for initialization
    private void Awake()
    {
        enable3 = this;
    }
    void Start()
    {

        endbutton = GameObject.Find("Endbutton");
        hp = this.gameObject.transform.Find("life").GetComponent<Text>();
        attack = this.gameObject.transform.Find("attack").GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        harm = attack.text;
        life = hp.text;

        // Dropfalse leaves only Drop_du on, Fightun turns on FightDrop and keeps Drop_du on only
        // for an empty or dead slot, Endplayer turns both off. This runs every frame, so setting
        // gamecard is enough.
        switch (gamecard)
        {
            case Cardplay.Dropfalse:
                this.gameObject.GetComponent<FightDrop>().enabled = false;
                this.gameObject.GetComponent<Drop_du>().enabled = true;
                break;
            case Cardplay.Fightun:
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
        // A slot whose sprite name lacks "card" counts as empty. harm and life were copied above,
        // so they still hold the texts from before this clearing.
        string drop_card = this.gameObject.GetComponent<Image>().sprite.name;  //知道名只有一定的规律

        if (!drop_card.Contains("card"))
        {
            attack.text = string.Empty;
            hp.text = string.Empty;
        }
    }
}
