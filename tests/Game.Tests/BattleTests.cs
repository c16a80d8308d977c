/*
 * Drives whole battles through the Play helper: a test loads the GameUgui scene or sets up a
 * battle, which can be given card faces for the player and the opponent, then runs script steps
 * such as "wait", "drag", "call" and "key", and reads the texts, sprites, child counts and
 * visibility of named objects. Card faces follow card_X_A_L, where character 7 is the attack and
 * character 9 the life, so "card_2_2_3" is a 2/3 minion. Most tests end by requiring Play.errors
 * to be empty, so a run that reports an error fails even when every other assertion holds.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class BattleTests
{
    /// <summary>
    /// Sprite that a slot shows once its minion dies; the last test of the opponent's plays also
    /// expects it on enemymost1 before the opponent has filled that slot.
    /// </summary>
    private const string Dead = "ally_taunt_d";

    [Fact]
    public void BothHandsAreDealtToTheirPlaces()
    {
        Play.Battle();
        Assert.InRange(Play.Count("MyCard"), 4, 5);
        Assert.InRange(Play.Count("EnemyCard"), 4, 5);
        // Both hands are laid out at fixed x positions, so the second card of each hand sits at
        // 520 for the player and 1230 for the opponent, checked to one decimal place.
        Assert.Equal(520, Player.Find("MyCard/1").transform.position.x, 1);
        Assert.Equal(1230, Player.Find("EnemyCard/1").transform.position.x, 1);
    }

    [Fact]
    public void DealtCardRevealsItsStatsAndTheTouchedCardFades()
    {
        Play.Load("GameUgui");
        Play.Run("wait 1");
        // One second in, the first card's stats are still blank; they are filled by the
        // three-second mark.
        Assert.Equal("", Play.Text("MyCard/0/Attack"));
        Play.Run("wait 2");
        string face = Play.Sprite("MyCard/0");
        // The shown stats come from the face name: for "card_1_3_4", face[7] is '3' and face[9] is
        // '4', so the expected text is "3/4".
        Assert.Equal(face[7] + "/" + face[9], Play.Text("MyCard/0/Attack") + "/" + Play.Text("MyCard/0/life"));
        Play.Run("drag MyCard/0 most1");
        Assert.Equal(face, Play.Sprite("DesCard"));
        Assert.Equal(face[9].ToString(), Play.Text("DesCard/hp"));
        Play.Run("wait 1");
        // Precision 1 rounds both values to one decimal, so any alpha from 0.45 to 0.55 passes one
        // second into the fade; by 2.1 s it must be exactly 0.
        Assert.Equal(0.5f, Play.Get<Image>("DesCard").canvasRenderer.GetAlpha(), 1);
        Play.Run("wait 1.1");
        Assert.Equal(0f, Play.Get<Image>("DesCard").canvasRenderer.GetAlpha());
        // Calling Show directly with a new face must update the detail card within one 0.1 s step;
        // "card_1_3_4" gives an hp of "4", while most1 keeps the face that was played.
        Play.Get<DesController>("DesCard").Show("card_1_3_4");
        Play.Run("wait 0.1");
        Assert.Equal("4", Play.Text("DesCard/hp"));
        Assert.Equal(face, Play.Sprite("most1"));
        Assert.Empty(Play.errors);
    }

    [Theory]
    [InlineData("card_2_2_3", "4/5")]
    [InlineData("card_D_2_3", "3/5")]
    public void PlayedCardFillsTheSlotAndPays(string face, string crystals)
    {
        Play.Battle(face);
        int hand = Play.Count("MyCard");
        Play.Run("drag MyCard/0 most1");
        Assert.Equal(face, Play.Sprite("most1"));
        // Minion texts carry a leading space, and both faces have attack 2 and life 3, so both
        // rows expect " 2/ 3".
        Assert.Equal(" 2/ 3", Play.Text("most1/attack") + "/" + Play.Text("most1/life"));
        // Only the character at index 5 differs between the rows: the "2" face leaves 4 of 5
        // crystals and the "D" face leaves 3.
        Assert.Equal(crystals, Play.Text("HeroStart/HeroCry"));
        Assert.Equal(hand - 1, Play.Count("MyCard"));
        Assert.Empty(Play.errors);
    }

    [Fact]
    public void CardTooDearOrSlotTakenStaysInTheHand()
    {
        Play.Battle("card_3_3_3");
        Play.Run("drag MyCard/0 most1");
        int hand = Play.Count("MyCard");
        // The hand is counted after the first drag, so this drag to most2 and the later one onto
        // the taken most1 must both leave it unchanged.
        Play.Run("drag MyCard/0 most2");
        Assert.Equal("slot", Play.Sprite("most2"));
        Assert.Equal("5/5", Play.Text("HeroStart/HeroCry"));
        Play.Run("drag MyCard/0 most1", "wait 1");
        Assert.Equal(hand, Play.Count("MyCard"));
        // After the drag onto the taken slot and one second, the message panel shows the
        // can't-summon-more text; 1.1 s later it is hidden.
        Assert.Equal("你不能在召唤更多的随从了了", Play.Text("Message/Tes"));
        Play.Run("wait 1.1");
        Assert.False(Play.Shown("Message"));
        Assert.Empty(Play.errors);
    }

    [Theory]
    [InlineData("card_1_2_2")]
    [InlineData("card_D_2_2")]
    public void EndTurnLetsTheOpponentPlayAndThePlayerDraw(string enemyFace)
    {
        Play.Battle(enemyFace: enemyFace);
        Play.Run("drag MyCard/0 most1");
        int hand = Play.Count("MyCard");
        Play.Run("call Endbutton OnEndButton");
        // While the opponent plays, the end-turn button shows the opponent's-turn label, and most1
        // has FightDrop enabled and Drop_du disabled.
        Assert.Equal("对方回合", Play.Text("Endbutton/Text"));
        Assert.Equal(enemyFace, Play.Sprite("enemymost1"));
        Assert.Equal(Play.Get<EnemyCard>("EnemyCard").cards.Count, Play.Count("EnemyCard"));
        Assert.Equal(2, Play.Get<Hero2Crys>("EnemyState").useBlieNumber);
        Assert.True(Play.Get<FightDrop>("most1").enabled);
        Assert.False(Play.Get<Drop_du>("most1").enabled);
        Play.Run("wait 1.5");
        // After 1.5 s the button reads "end turn" again and the player's hand has grown by two
        // from the count taken after playing a card.
        Assert.Equal("结束回合", Play.Text("Endbutton/Text"));
        Assert.Equal(hand + 2, Play.Count("MyCard"));
        Assert.Empty(Play.errors);
    }

    [Fact]
    public void EnemyMinionHitsTheHeroWhenNoMinionStands()
    {
        Play.Battle();
        // The opponent plays in its first turn; after the player's empty second turn, its minion
        // attacks the hero, taking 30 to 28.
        Play.Run("call Endbutton OnEndButton", "wait 1.3", "call Endbutton OnEndButton", "wait 0.1");
        Assert.Equal(5, Play.Get<Animator>("enemymost1").GetInteger("ActionS"));
        Assert.Equal("28", Play.Text("PlayerHero/Text"));
        Assert.Empty(Play.errors);
    }

    [Fact]
    public void MinionsTradeDamage()
    {
        Play.Battle("card_2_2_3");
        // The minion played this turn is dragged onto enemymost1 at once, and the enemy minion
        // must still have 2 life afterwards.
        Play.Run("call Endbutton OnEndButton", "wait 1.3", "drag MyCard/0 most1", "drag most1 enemymost1", "wait 0.1");
        Assert.Equal("2", Play.Text("enemymost1/lifes"));
        Play.Run("call Endbutton OnEndButton", "wait 1.3");
        PointerEventData hover = new PointerEventData { pointerDrag = Player.Find("most1") };
        // Sends only a pointer-enter to enemymost1 with most1 as the dragged object, then checks
        // that hovering alone changes no life total.
        ExecuteEvents.Execute<IPointerEnterHandler>(Player.Find("enemymost1"), hover, (h, d) => h.OnPointerEnter(hover));
        Play.Run("wait 0.1");
        Assert.Equal("card_1_2_2 2  3", Play.Sprite("enemymost1") + " " + Play.Text("enemymost1/lifes") + " " + Play.Text("most1/life"));
        // The real attack: most1's 2 attack kills the 2-life enemy, and the enemy's 2 attack takes
        // most1 from 3 to 1.
        Play.Run("drag most1 enemymost1", "wait 0.1");
        Assert.Equal(Dead, Play.Sprite("enemymost1"));
        Assert.Equal("", Play.Text("enemymost1/lifes"));
        Assert.Equal("1", Play.Text("most1/life"));
        Assert.Empty(Play.errors);
    }

    /// <summary>
    /// Row 1: 2 attack against 2 life and 2 attack against 1 life, so both die; row 2: 3-1 leaves
    /// mine at 2 and 3-2 leaves theirs at 1; row 3: their 2 attack kills my 2-life card and mine
    /// leaves them at 1.
    /// </summary>
    [Theory]
    [InlineData("card_1_2_1", "card_1_2_2", Dead, "", Dead, "")]
    [InlineData("card_2_2_3", "card_1_1_3", "card_2_2_3", "2", "card_1_1_3", "1")]
    [InlineData("card_1_1_2", "card_1_2_2", Dead, "", "card_1_2_2", "1")]
    public void FightKillsEachSideAtZero(string mine, string theirs, string mineAfter, string myLife, string theirsAfter, string theirLife)
    {
        Play.Battle(mine, theirs);
        Play.Run("drag MyCard/0 most1", "call Endbutton OnEndButton", "wait 1.3", "drag most1 enemymost1", "wait 0.1");
        Assert.Equal(mineAfter + " " + myLife, Play.Sprite("most1") + " " + Play.Text("most1/life"));
        Assert.Equal(theirsAfter + " " + theirLife, Play.Sprite("enemymost1") + " " + Play.Text("enemymost1/lifes"));
        Assert.Empty(Play.errors);
    }

    [Theory]
    [InlineData("enemymost1")]
    [InlineData("enemymost2")]
    [InlineData("EnemyHero")]
    public void MinionKilledInTheOpponentsTurnDealsNothing(string target)
    {
        Play.Battle("card_1_1_1");
        Play.Run("drag MyCard/0 most1", "call Endbutton OnEndButton", "wait 1.3");
        // With this seed the opponent's first minion hits most1 in its next turn.
        Random.InitState(1);
        Play.Run("call Endbutton OnEndButton", "wait 1.3");
        // After being hit in the opponent's turn, most1 has Drop_du enabled; whichever target it
        // is then dragged to, it must die and every enemy life and the enemy hero's 30 must stay
        // as they were.
        Assert.True(Play.Get<Drop_du>("most1").enabled);
        Play.Run("drag most1 " + target, "wait 0.1");
        Assert.Equal(Dead, Play.Sprite("most1"));
        Assert.Equal("1 2 30", Play.Text("enemymost1/lifes") + " " + Play.Text("enemymost2/lifes") + " " + Play.Text("EnemyHero/Text"));
        Assert.Empty(Play.errors);
    }

    [Fact]
    public void EnemySlotsHeldWithBlankStatsRunOn()
    {
        Play.Battle();
        // Flags both empty enemy slots as held and runs one step, which must pass with no errors.
        Play.Get<Dropfightenemy>("enemymost1").isBoo = true;
        Play.Get<DropFightto>("enemymost2").isBoo = true;
        Play.Run("wait 0.1");
        Assert.Empty(Play.errors);
    }

    [Fact]
    public void MinionHitsTheEnemyHeroOncePerTurn()
    {
        Play.Battle("card_2_2_3");
        // Two attacks in one turn: 30 - 2 = 28 shows that only the first one landed.
        Play.Run("drag MyCard/0 most1", "call Endbutton OnEndButton", "wait 1.3", "drag most1 EnemyHero", "drag most1 EnemyHero");
        Assert.Equal("28", Play.Text("EnemyHero/Text"));
        Assert.False(Play.Shown("Result"));
        Assert.Empty(Play.errors);
    }

    [Fact]
    public void HitAtExactlyItsHealthWins()
    {
        Play.Battle("card_2_2_3");
        // Hp 2 against attack 2 brings the hero to exactly 0, which must already count as a win;
        // the end panel appears one second later.
        Play.Get<Drop_Hero>("EnemyHero").hp = 2;
        Play.Run("drag MyCard/0 most1", "call Endbutton OnEndButton", "wait 1.3", "drag most1 EnemyHero");
        Assert.Equal("0", Play.Text("EnemyHero/Text"));
        Assert.Equal(" 恭喜你是你赢了", Play.Text("Result/Lowte"));
        Assert.False(Play.Shown("EndPanel"));
        Play.Run("wait 1");
        Assert.True(Play.Shown("EndPanel"));
        Assert.Empty(Play.errors);
    }

    [Fact]
    public void PlayerHeroAtZeroLoses()
    {
        Play.Battle();
        // With the player hero at 2, the opponent's minion hit in its second turn takes it to 0
        // and shows the losing text.
        Play.Get<HeroPlayer>("PlayerHero").hpstr = 2;
        Play.Run("call Endbutton OnEndButton", "wait 1.3", "call Endbutton OnEndButton", "wait 0.1");
        Assert.Equal("0", Play.Text("PlayerHero/Text"));
        Assert.Equal("是我输了", Play.Text("Result/Lowte"));
        Play.Run("wait 1");
        Assert.True(Play.Shown("EndPanel"));
        Assert.Empty(Play.errors);
    }

    [Fact]
    public void TurnTimerShrinksTheRopeAndPassesTheTurn()
    {
        Play.Load("GameUgui");
        Play.Run("wait 52.5");
        // At 52.5 s the rope is 300 wide, compared after rounding to a whole number, and the round
        // is still 0; by 60 s the turn has passed to round 1.
        Assert.Equal(300, Play.Get<RectTransform>("ito").sizeDelta.x, 0);
        Assert.Equal(0, GameControllerMe._instatic.roundIndex);
        Play.Run("wait 7.5");
        Assert.Equal(1, GameControllerMe._instatic.roundIndex);
        Assert.Equal(2, Play.Get<Hero2Crys>("EnemyState").useBlieNumber);
    }

    [Fact]
    public void HeroesShowTheirPortraitsAndTakeKeys()
    {
        // Static, so it must be set before the scene loads; the player's portrait follows it,
        // while the opponent's may be any of hero1 to hero8.
        NameGet.namehero = "hero5";
        Play.Load("GameUgui");
        Play.Run("wait 3.3");
        Assert.Equal("hero5", Play.Sprite("Heroes/hero1"));
        Assert.Matches("^hero[1-8]$", Play.Sprite("Heroes/hero2"));
        Assert.Equal("hero5", Play.Sprite("Heroes/heroAt1"));
        Play.Run("key E");
        // Key E sets all three hero texts to 29; two presses of R then bring hero1 and hero2 back
        // to 30 while heroAt1 stays at 29.
        Assert.Equal("29 29 29", Play.Text("hero1/Text") + " " + Play.Text("hero2/Text") + " " + Play.Text("heroAt1/Text"));
        Play.Run("key R", "key R");
        Assert.Equal("30 30 29", Play.Text("hero1/Text") + " " + Play.Text("hero2/Text") + " " + Play.Text("heroAt1/Text"));
        Play.Run("call Heroes hideblackhero");
        Assert.False(Play.Shown("heroAt1") || Play.Shown("heroAt2"));
        Assert.Empty(Play.errors);
    }

    [Fact]
    public void HistoryKeepsTheLastSixCards()
    {
        Play.Load("GameUgui");
        Play.Run("wait 0.5");
        for (int i = 0; i < 7; i++)
        {
            Play.Run("key A", "wait 0.5");
        }
        Play.Run("wait 2");
        // Seven presses of A add seven cards, but History keeps 4 children plus at most six cards,
        // so 10 remain, and the last one sits at y 900.
        Assert.Equal(4 + 6, Play.Count("History"));
        Assert.Equal(900, Player.Find("History/9").transform.position.y, 1);
        Assert.Empty(Play.errors);
    }

    [Fact]
    public void TestKeyDealsAGenericCard()
    {
        Play.Load("GameUgui");
        Play.Run("key K", "wait 1");
        // Key K deals a clone of GenericCard as the first child of CardGroup, placed at x 1400.
        Assert.Equal("GenericCard(Clone)", Player.Find("CardGroup/0").name);
        Assert.Equal(1400, Player.Find("CardGroup/0").transform.position.x, 1);
    }

    [Fact]
    public void EndPanelRestartsOrQuits()
    {
        Play.Battle();
        Play.Get<Drop_Hero>("EnemyHero").hp = 0;
        // Hero hp at 0 brings up the end panel; GameConitue must then restore the enemy hero to 30
        // and hide the panel.
        Play.Run("wait 1.1", "call EndPanel GameConitue", "wait 0.1");
        Assert.Equal("30", Play.Text("EnemyHero/Text"));
        Assert.False(Play.Shown("EndPanel"));
        Play.Get<Drop_Hero>("EnemyHero").hp = 0;
        Play.Run("wait 1.1");
        // With output discarded, Player.Run must return false for the quit call.
        Assert.False(Player.Run("call EndPanel QuitGame", System.IO.TextWriter.Null));
        Assert.Empty(Play.errors);
    }

    [Fact]
    public void OpponentPlaysOneCardWithinItsCrystalsWhileASlotIsFree()
    {
        Play.Battle(enemyFace: "card_2_2_2");
        Play.Run("call Endbutton OnEndButton", "wait 1.3");
        Assert.Equal(Dead, Play.Sprite("enemymost1"));
        int hand = Play.Get<EnemyCard>("EnemyCard").cards.Count;
        Play.Run("call Endbutton OnEndButton");
        // The opponent plays its card only from its second turn on, and its hand count is
        // unchanged afterwards; a later turn fills enemymost2, and the turn after that adds two
        // cards with no play.
        Assert.Equal("card_2_2_2", Play.Sprite("enemymost1"));
        Assert.Equal(hand, Play.Get<EnemyCard>("EnemyCard").cards.Count);
        Play.Run("wait 1.3", "call Endbutton OnEndButton", "wait 1.3");
        Assert.Equal("card_2_2_2", Play.Sprite("enemymost2"));
        hand = Play.Get<EnemyCard>("EnemyCard").cards.Count;
        Play.Run("call Endbutton OnEndButton", "wait 1.3");
        Assert.Equal(hand + 2, Play.Get<EnemyCard>("EnemyCard").cards.Count);
        Assert.Empty(Play.errors);
    }

    [Fact]
    public void DrawStopsAtTenCards()
    {
        Play.Battle();
        for (int i = 0; i < 4; i++)
        {
            Play.Run("call Endbutton OnEndButton", "wait 1.3");
        }
        // Four end-turns from the opening hand leave exactly 10 cards, the most the hand may hold.
        Assert.Equal(10, Play.Count("MyCard"));
        Assert.Empty(Play.errors);
    }
}
