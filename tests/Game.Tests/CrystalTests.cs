using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CrystalTests
{
    private static Text label;

    // HeroStart and EnemyState as the battle scene holds them, with GameControllerMe raising the rounds.
    private static void Build()
    {
        Engine.scenes["Crystals"] = () =>
        {
            new GameObject("ito").AddComponent<Image>();
            new GameObject("GameController").AddComponent<GameControllerMe>();
            GameObject hero = new GameObject("HeroStart");
            hero.AddComponent<Hero1Start>();
            GameObject text = new GameObject("HeroCry");
            text.transform.SetParent(hero.transform, false);
            label = text.AddComponent<Text>();
            text.AddComponent<HeroCry>();
            new GameObject("EnemyState").AddComponent<Hero2Crys>();
        };
        Engine.LoadScene("Crystals");
        Engine.Frame();
    }

    [Fact]
    public void CostWithinTheCrystalsIsPaidAndShown()
    {
        Build();
        Hero1Start mine = GameObject.Find("HeroStart").GetComponent<Hero1Start>();
        Hero2Crys theirs = GameObject.Find("EnemyState").GetComponent<Hero2Crys>();
        Assert.Equal("2/5", label.text);
        Assert.True(mine.GetCryStal(3));
        Assert.Equal("5/5", label.text);
        Assert.True(theirs.GetCryStal(1));
        Assert.Equal(0, theirs.useBlieNumber);
    }

    [Fact]
    public void CostPastTheCrystalsChangesNothing()
    {
        Build();
        Hero1Start mine = GameObject.Find("HeroStart").GetComponent<Hero1Start>();
        Hero2Crys theirs = GameObject.Find("EnemyState").GetComponent<Hero2Crys>();
        Assert.False(mine.GetCryStal(4));
        Assert.Equal("2/5", label.text);
        Assert.False(theirs.GetCryStal(2));
        Assert.Equal(1, theirs.useBlieNumber);
    }

    [Fact]
    public void NewRoundRefillsUpToTen()
    {
        Build();
        GameControllerMe controller = GameControllerMe._instatic;
        Hero2Crys theirs = GameObject.Find("EnemyState").GetComponent<Hero2Crys>();
        GameObject.Find("HeroStart").GetComponent<Hero1Start>().GetCryStal(3);
        controller.TransFromPlay();
        Assert.Equal(2, theirs.useBlieNumber);
        Assert.Equal("5/5", label.text);
        controller.TransFromPlay();
        Assert.Equal("0/6", label.text);
        for (int i = 0; i < 20; i++)
        {
            controller.TransFromPlay();
        }
        Assert.Equal("0/10", label.text);
        Assert.Equal(10, theirs.useBlieNumber);
    }
}
