/*
 * Drives the Start and Loading scenes as a user would. It checks the intro movie's two endings,
 * the timed jump into the battle, and the camera and background fitting landscape and portrait
 * screens. It also checks the mask's hiding modes, the panel hiding after a drag, and the hero
 * name reaching the battle.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class StartTests
{
    [Fact]
    public void IntroMovieStopsOnTheSecondClickOrAtItsEnd()
    {
        Play.Load("Start");
        Play.Run("click");
        Assert.True(Play.Shown("Movie/QuiTAnim"));
        Assert.False(Play.Shown("Movie/UIActive"));
        Play.Run("click");
        Assert.False(Play.Shown("Movie/QuiTAnim"));
        Assert.True(Play.Shown("Movie/UIActive"));
        Play.Load("Start");
        // Without a second click, the movie ends on its own between 4.8 and 5 seconds after the
        // first click.
        Play.Run("click", "wait 4.8");
        Assert.False(Play.Shown("Movie/UIActive"));
        Play.Run("wait 0.2");
        Assert.True(Play.Shown("Movie/UIActive"));
        Assert.False(Play.Shown("Movie/QuiTAnim"));
        Assert.Empty(Play.errors);
    }

    [Fact]
    public void LoadingLoadsTheBattleAfterASecond()
    {
        Play.Load("Loading");
        Play.Run("wait 1");
        Assert.True(Play.Shown("LoardPlay"));
        Play.Run("wait 0.1");
        Assert.False(Play.Shown("LoardPlay"));
        Assert.True(Play.Shown("Endbutton"));
    }

    [Fact]
    public void BackgroundCoversWideAndTallScreens()
    {
        Play.Load("Start");
        // 5.4 and 9.6 are the screen heights 1080 and 1920 divided by 200; 1.778 is 1920/1080.
        Assert.Equal(5.4f, Play.Get<Camera>("Main Camera").orthographicSize, 3);
        Assert.Equal(1f, Player.Find("Background").transform.localScale.x, 3);
        Assert.Equal(1f, Player.Find("BackgroundUI").transform.localScale.y, 3);
        Screen.width = 1080;
        Screen.height = 1920;
        try
        {
            Play.Load("Start");
            Assert.Equal(9.6f, Play.Get<Camera>("Main Camera").orthographicSize, 3);
            Assert.Equal(1.778f, Player.Find("Background").transform.localScale.x, 3);
            Assert.Equal(1.778f, Player.Find("BackgroundUI").transform.localScale.y, 3);
        }
        finally
        {
            // Restores 1920 by 1080, because later tests share the engine's screen state.
            Screen.width = 1920;
            Screen.height = 1080;
        }
    }

    [Fact]
    public void MaskHidesItselfItsParentOrShowsItsBackground()
    {
        Play.Load("Start");
        // Show followed by hideParent keeps the mask and its background up, with the animator's
        // start flag set. hideMask then removes MaskParent, while Hide alone removes only
        // BlackMask.
        Play.Run("call BlackMask Show", "call BlackMask hideParent");
        Assert.True(Play.Shown("BlackMask"));
        Assert.True(Play.Shown("MaskBackground"));
        Assert.True(Play.Get<Animator>("MaskBackground").GetBool("start"));
        Play.Run("call BlackMask hideMask");
        Assert.False(Play.Shown("MaskParent"));
        Play.Load("Start");
        Play.Run("call BlackMask Hide");
        Assert.False(Play.Shown("BlackMask"));
        Assert.True(Play.Shown("MaskParent"));
        Assert.Empty(Play.errors);
    }

    [Fact]
    public void PanelFollowsThePointerAndGoesTwoSecondsAfterTheDrag()
    {
        Play.Load("Start");
        Play.Run("drag Panel hero");
        // Dragging onto hero places the panel at (300, 540), and the panel disappears between 1.9
        // and 2.1 seconds later.
        Assert.Equal(new Vector2(300, 540), (Vector2)Player.Find("Panel").transform.position);
        Play.Run("wait 1.9");
        Assert.True(Play.Shown("Panel"));
        Play.Run("wait 0.2");
        Assert.False(Play.Shown("Panel"));
        Play.Load("Start");
        Play.Run("wait 0.1");
        PointerEventData press = new PointerEventData { position = new Vector2(1500, 300) };
        // A press with no drag does not hide the panel, so it is still there after 2.1 seconds.
        ExecuteEvents.Execute<IPointerDownHandler>(Player.Find("Panel"), press, (h, d) => h.OnPointerDown(press));
        Play.Run("wait 2.1");
        Assert.True(Play.Shown("Panel"));
        Assert.Empty(Play.errors);
    }

    [Fact]
    public void HeroNameIsCarriedIntoTheBattle()
    {
        Play.Load("Start");
        Play.Run("wait 0.1");
        // The name is held in a static field, so it survives loading Loading, and the 1.5 s wait
        // covers the one-second delay before the battle.
        Assert.Equal("hero3", NameGet.namehero);
        Play.Run("load Loading", "wait 1.5");
        Assert.Equal("hero3", Play.Sprite("Heroes/hero1"));
        Assert.Empty(Play.errors);
    }
}
