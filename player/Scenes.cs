// The scenes Start, Loading and GameUgui, built as Unity would load them: the objects, their
// components and the fields that the inspector sets. Art is blank placeholder sprites.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Each builder runs inside Engine.LoadScene while its building flag is set, so no Awake runs until
/// the builder returns. Every field set here is in place before the first Awake, and behaviours on
/// objects left inactive get none until those objects are activated.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // These keys are the names a scene is loaded by. Loading holds a single object with one
        // script.
        Engine.scenes["Start"] = BuildStart;
        Engine.scenes["Loading"] = () => new GameObject("LoardPlay").AddComponent<LoardPlay>();
        Engine.scenes["GameUgui"] = BuildGameUgui;
    }

    private static Sprite Art(string name, int width = 100, int height = 100)
    {
        // This makes a blank texture of the given size, 100 by 100 by default, with a rect
        // covering all of it. The name is what Show prints in brackets, such as " [slot]".
        Sprite sprite = Sprite.Create(new Texture2D(width, height), new Rect(0, 0, width, height), Vector2.zero);
        sprite.name = name;
        return sprite;
    }

    private static GameObject Make(string name, Transform parent, float x, float y)
    {
        GameObject o = new GameObject(name);
        // SetParent with false keeps the new object's local values, so the position set next is
        // relative to the parent: PlayerCon at (0, -100) sits 100 units below UIActive.
        o.transform.SetParent(parent, false);
        o.transform.localPosition = new Vector3(x, y);
        return o;
    }

    private static GameObject Picture(string name, Transform parent, float x, float y, Sprite sprite)
    {
        GameObject o = Make(name, parent, x, y);
        o.AddComponent<Image>().sprite = sprite;
        return o;
    }

    private static Text Label(string name, Transform parent, float x, float y, string text = "")
    {
        Text label = Make(name, parent, x, y).AddComponent<Text>();
        label.text = text;
        return label;
    }

    private static void BuildStart()
    {
        Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
        GameObject background = new GameObject("Background");
        // The one camera goes to both cinmeraCon and, below, AutoPiver. cinmeraCon gets the world
        // background's SpriteRenderer and AutoPiver gets the canvas background's Image, each 1920
        // by 1080.
        cinmeraCon fit = background.AddComponent<cinmeraCon>();
        fit.background = background.AddComponent<SpriteRenderer>();
        fit.background.sprite = Art("background", 1920, 1080);
        fit.cam = camera;
        Transform canvas = new GameObject("Canvas").AddComponent<Canvas>().transform;
        GameObject backgroundUI = Picture("BackgroundUI", canvas, 960, 540, Art("backgroundUI", 1920, 1080));
        AutoPiver piver = backgroundUI.AddComponent<AutoPiver>();
        piver.background = backgroundUI.GetComponent<Image>();
        piver.cam = camera;

        GameObject movieObject = Make("Movie", canvas, 960, 540);
        movieObject.AddComponent<RawImage>();
        movieObject.AddComponent<VideoPlayer>().clip = new VideoClip { name = "intro", length = 5 };
        Movie movie = movieObject.AddComponent<Movie>();
        movie.Ui = Movie.UIMode.RawImage;
        movie.audios = movieObject.AddComponent<AudioSource>();
        // QuiTAnim and UIActive are children of Movie, and actplay and PlayerCon are children of
        // UIActive. Deactivating UIActive below therefore hides the buttons and keeps buttonend
        // from getting Awake until UIActive is shown.
        movie.QuiTAnim = Label("QuiTAnim", movieObject.transform, 0, -400, "再次点击跳过").gameObject;
        movie.UIActive = Make("UIActive", movieObject.transform, 0, 0);
        buttonend buttons = movie.UIActive.AddComponent<buttonend>();
        buttons.actplay = Make("actplay", movie.UIActive.transform, 0, 0);
        buttons.PlayerCon = Make("PlayerCon", movie.UIActive.transform, 0, -100);
        movie.UIActive.SetActive(false);

        // Resources.Load gives null unless Resources/hero3.png lies beside the build. The hero
        // then has an Image without a sprite, and Show prints no bracket for it.
        Picture("hero", canvas, 300, 540, Resources.Load<Sprite>("hero3")).AddComponent<NameGet>();

        GameObject maskParent = Make("MaskParent", canvas, 960, 540);
        // BlackMask sits on a child of MaskParent and keeps MaskParent in its parent field. Its
        // background is a separate canvas child with an Animator, inactive from the start.
        BlackMask mask = Picture("BlackMask", maskParent.transform, 0, 0, Art("mask")).AddComponent<BlackMask>();
        mask.parent = maskParent;
        mask.background = Picture("MaskBackground", canvas, 960, 540, Art("maskBackground"));
        mask.background.AddComponent<Animator>();
        mask.background.SetActive(false);

        Picture("Panel", canvas, 1500, 300, Art("panel")).AddComponent<Drag>();
    }

    private static void BuildGameUgui()
    {
        // The enemy slots rename a dead or empty slot's sprite to "ally_taunt_d", the dead minion's art.
        Sprite slot = Art("slot"), dead = Art("ally_taunt_d"), none = Art("none");
        Transform canvas = new GameObject("Canvas").AddComponent<Canvas>().transform;
        // The same Canvas goes to every FightDrop and to FightHero through their cavs fields.
        Canvas cavs = canvas.GetComponent<Canvas>();

        Picture("ito", canvas, 960, 560, Art("rope")).GetComponent<RectTransform>().sizeDelta = new Vector2(600, 20);
        // Hero1Start and Hero2Crys subscribe to GameControllerMe._instatic in their Start, which
        // runs after every Awake of the load, so they depend on this object.
        Make("GameController", canvas, 0, 0).AddComponent<GameControllerMe>();
        GameObject heroStart = Make("HeroStart", canvas, 1500, 250);
        heroStart.AddComponent<Hero1Start>();
        // HeroCry sits under HeroStart so that Hero1Start's GetComponentInChildren finds it.
        Label("HeroCry", heroStart.transform, 0, 0).gameObject.AddComponent<HeroCry>();
        Make("EnemyState", canvas, 1500, 830).AddComponent<Hero2Crys>();

        // Prefabs: kept under an inactive holder, so nothing runs on them and Find does not see them.
        Transform prefabs = Make("Prefabs", canvas, 0, 0).transform;
        // Only the holder is inactive; each prefab itself stays active. Clones are made as roots
        // with the prefab's own active flag, so they come out active and get Awake at once.
        prefabs.gameObject.SetActive(false);
        GameObject handCard = Picture("HandCard", prefabs, 0, 0, Art("cardback"));
        handCard.tag = "Card";
        // The hand card carries four sprites in CardChange.cardName and the tag Card, with its
        // Attack and life labels below it.
        handCard.AddComponent<CardChange>().cardName = new[] { Art("card_1_1_2"), Art("card_1_2_1"), Art("card_2_2_3"), Art("card_3_3_3") };
        handCard.AddComponent<Drop2old>();
        handCard.AddComponent<CardEvent>();
        Label("Attack", handCard.transform, -80, -120);
        Label("life", handCard.transform, 80, -120);
        GameObject enemyHandCard = Picture("EnemyHandCard", prefabs, 0, 0, Art("enemyback"));
        GameObject genericCard = Picture("GenericCard", prefabs, 0, 0, Art("generic"));
        GameObject historyCard = Picture("HistoryCard", prefabs, 0, 0, Art("history"));

        // Player's board slots; most1 to most4, each with its own EnableDrop script.
        GameObject[] most = new GameObject[5];
        // Index 0 of most stays unused. Slots 1 to 4 sit at x 660, 840, 1020 and 1200, each with
        // the same labels and the same two drop scripts.
        for (int i = 1; i <= 4; i++)
        {
            most[i] = Picture("most" + i, canvas, 480 + 180 * i, 380, slot);
            most[i].AddComponent<Drop_du>();
            most[i].AddComponent<FightDrop>().cavs = cavs;
            Label("attack", most[i].transform, -50, -80);
            Label("life", most[i].transform, 50, -80);
        }
        // Only most1 is tagged mymost, and only its EnableDrop gets the dead sprite. Each of the
        // other three slots gets a differently named drop class.
        most[1].tag = "mymost";
        most[1].AddComponent<EnableDrop>().spritally = dead;
        most[2].AddComponent<Enabledrop2>();
        most[3].AddComponent<EnableDrop3>();
        most[4].AddComponent<EnableDrop4>();

        // One EndPanel, one Result picture and one Lowte label are handed to both HeroPlayer and
        // Drop_Hero, so both heroes' scripts point at the same three objects.
        GameObject endPanel = Make("EndPanel", canvas, 960, 400);
        buttonend buttons = endPanel.AddComponent<buttonend>();
        buttons.actplay = Make("actplay", endPanel.transform, 0, 0);
        buttons.PlayerCon = Make("PlayerCon", endPanel.transform, 0, -100);
        GameObject result = Picture("Result", canvas, 960, 540, Art("result"));
        Text lowte = Label("Lowte", result.transform, 0, 0);

        GameObject playerHero = Picture("PlayerHero", canvas, 960, 170, Art("playerHero"));
        HeroPlayer heroPlayer = playerHero.AddComponent<HeroPlayer>();
        heroPlayer.hpt = Label("Text", playerHero.transform, 60, -60, "30");
        heroPlayer.Winlowmeg = result;
        heroPlayer.Lowte = lowte;
        heroPlayer.iMageMessage = endPanel;
        playerHero.AddComponent<FightHero>().cavs = cavs;

        GameObject enemyHero = Picture("EnemyHero", canvas, 960, 920, Art("enemyHero"));
        Drop_Hero dropHero = enemyHero.AddComponent<Drop_Hero>();
        dropHero.hpmAX = Label("Text", enemyHero.transform, 60, -60, "30");
        dropHero.Winlowmeg = result;
        dropHero.Lowte = lowte;
        dropHero.iMageMessage = endPanel;

        // Opponent's board slots.
        GameObject enemymost1 = Picture("enemymost1", canvas, 840, 700, none);
        GameObject enemymost2 = Picture("enemymost2", canvas, 1080, 700, none);
        foreach (GameObject enemy in new[] { enemymost1, enemymost2 })
        {
            Label("attacks", enemy.transform, -50, -80);
            Label("lifes", enemy.transform, 50, -80);
        }
        Dropfightenemy fight1 = enemymost1.AddComponent<Dropfightenemy>();
        enemymost1.AddComponent<EnemyDrop>().sprally = dead;
        // Each enemy slot has its own Animator, so Player's clip events reach the scripts on these
        // slots.
        enemymost1.AddComponent<Animator>();
        DropFightto fight2 = enemymost2.AddComponent<DropFightto>();
        enemymost2.AddComponent<Enemlattack>().sprally = dead;
        enemymost2.AddComponent<Animator>();
        // The fight scripts' numbering does not follow the slot names. Playermost2 and mosttext2
        // are most4 and its life label, and Playermost4 and mosttext4 are most2 and its label,
        // while 1 and 3 match. Both fight scripts get the same references.
        Text life1 = most[1].transform.Find("life").GetComponent<Text>(), life2 = most[4].transform.Find("life").GetComponent<Text>();
        Text life3 = most[3].transform.Find("life").GetComponent<Text>(), life4 = most[2].transform.Find("life").GetComponent<Text>();
        fight1.sprially = fight2.sprially = dead;
        fight1.Playermost1 = fight2.Playermost1 = most[1];
        fight1.Playermost2 = fight2.Playermost2 = most[4];
        fight1.Playermost3 = fight2.Playermost3 = most[3];
        fight1.Playermost4 = fight2.Playermost4 = most[2];
        fight1.mosttext1 = fight2.mosttext1 = life1;
        fight1.mosttext2 = fight2.mosttext2 = life2;
        fight1.mosttext3 = fight2.mosttext3 = life3;
        fight1.mosttext4 = fight2.mosttext4 = life4;
        fight1.PlayerHero = fight2.PlayerHero = playerHero;

        GameObject endbutton = Make("Endbutton", canvas, 1750, 540);
        Endtang endtang = endbutton.AddComponent<Endtang>();
        Label("Text", endbutton.transform, 0, 0, "结束回合");
        endtang.most1 = most[1];
        endtang.most2 = most[2];
        endtang.most3 = most[3];
        endtang.most4 = most[4];
        endtang.enemymost1 = enemymost1;
        endtang.enemymost2 = enemymost2;

        // Hands: the markers lie outside the hand objects, so MyCard/0 is the first card.
        MyCard myCard = Make("MyCard", canvas, 0, 0).AddComponent<MyCard>();
        myCard.cardPreFab = handCard;
        myCard.card01 = Make("MyCard01", canvas, 400, 100).transform;
        myCard.card02 = Make("MyCard02", canvas, 520, 100).transform;
        myCard.fromCard = Make("MyCardFrom", canvas, 1800, 300).transform;
        EnemyCard enemyCard = Make("EnemyCard", canvas, 0, 0).AddComponent<EnemyCard>();
        enemyCard.cardPreFab = enemyHandCard;
        enemyCard.card01 = Make("EnemyCard01", canvas, 1300, 1000).transform;
        enemyCard.card02 = Make("EnemyCard02", canvas, 1370, 1000).transform;
        enemyCard.fromCard = Make("EnemyCardFrom", canvas, 1800, 800).transform;
        enemyCard.cadrName = "card_1_2_2";
        enemyCard.noneSpr = none;
        enemyCard.enemymost1 = enemymost1;
        enemyCard.enemymost2 = enemymost2;

        CardInsitate cardGroup = Make("CardGroup", canvas, 0, 0).AddComponent<CardInsitate>();
        cardGroup.nowGengricCard = genericCard;
        cardGroup.fromCard = Make("GenericFrom", canvas, 1800, 540).transform;
        cardGroup.ToCard = Make("GenericTo", canvas, 1400, 540).transform;

        GameObject desCard = Picture("DesCard", canvas, 200, 540, Art("description"));
        desCard.AddComponent<DesController>();
        Label("hp", desCard.transform, 80, -150);
        Label("harm", desCard.transform, -80, -150);
        Label("Tes", Make("Message", canvas, 960, 640).transform, 0, 0);

        GameObject heroes = Make("Heroes", canvas, 0, 0);
        heroes.AddComponent<PlayName>();
        heroes.AddComponent<Animator>();
        heroes.AddComponent<Charctor>();
        string[] heroNames = { "hero1", "hero2", "heroAt1", "heroAt2" };
        for (int i = 0; i < 4; i++)
        {
            // hero1 at (200, 170) and hero2 at (200, 920) get no sprite, so Show prints no bracket
            // for them. heroAt1 at (400, 170) and heroAt2 at (400, 920) get blackhero, and each
            // hero gets a Text label reading "30".
            GameObject hero = Picture(heroNames[i], heroes.transform, i < 2 ? 200 : 400, i % 2 == 0 ? 170 : 920, i < 2 ? null : Art("blackhero"));
            Label("Text", hero.transform, 0, -60, "30");
        }
        heroes.transform.Find("hero1").gameObject.AddComponent<HeroMeCon>();
        heroes.transform.Find("hero2").gameObject.AddComponent<HeroEnemyCon>();
        heroes.transform.Find("heroAt1").gameObject.AddComponent<Hero1Me>();
        heroes.transform.Find("heroAt2").gameObject.AddComponent<Hero2dir>();

        HistoryCard history = Make("History", canvas, 60, 0).AddComponent<HistoryCard>();
        history.cardPrefab = historyCard;
        // These markers are placed relative to History, which sits at x 60. Incard and OutCard lie
        // 200 to its left, and Card01 and Card02 are 100 apart vertically.
        history.Incard = Make("Incard", history.transform, -200, 900).transform;
        history.OutCard = Make("OutCard", history.transform, -200, 300).transform;
        history.Card01 = Make("Card01", history.transform, 0, 900).transform;
        history.Card02 = Make("Card02", history.transform, 0, 800).transform;
    }
}
