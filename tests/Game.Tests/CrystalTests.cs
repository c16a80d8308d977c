/*
 * Checks the crystal counter on both sides of a battle. A cost the crystals can cover returns true
 * and is taken, a larger cost returns false and changes nothing, and each TransFromPlay refills
 * the counter up to a ceiling of ten.
 */
using Xunit;

public class CrystalTests
{
    private static void Battle()
    {
        // Unlike Play.Battle, this loads GameUgui without setting card faces and lets only 0.1 s
        // pass.
        Play.Load("GameUgui");
        Play.Run("wait 0.1");
    }

    [Fact]
    public void CostWithinTheCrystalsIsPaidAndShown()
    {
        Battle();
        Assert.Equal("2/5", Play.Text("HeroStart/HeroCry"));
        // Spending 3 of the player's crystals turns the shown 2/5 into 5/5.
        Assert.True(Play.Get<Hero1Start>("HeroStart").GetCryStal(3));
        Assert.Equal("5/5", Play.Text("HeroStart/HeroCry"));
        Assert.True(Play.Get<Hero2Crys>("EnemyState").GetCryStal(1));
        Assert.Equal(0, Play.Get<Hero2Crys>("EnemyState").useBlieNumber);
    }

    [Fact]
    public void CostPastTheCrystalsChangesNothing()
    {
        Battle();
        Assert.False(Play.Get<Hero1Start>("HeroStart").GetCryStal(4));
        Assert.Equal("2/5", Play.Text("HeroStart/HeroCry"));
        Assert.False(Play.Get<Hero2Crys>("EnemyState").GetCryStal(2));
        Assert.Equal(1, Play.Get<Hero2Crys>("EnemyState").useBlieNumber);
    }

    [Fact]
    public void NewRoundRefillsUpToTen()
    {
        Battle();
        Play.Get<Hero1Start>("HeroStart").GetCryStal(3);
        // The first switch lifts the opponent's count from 1 to 2 and leaves the player's at 5/5;
        // the second switch gives the player 0/6.
        GameControllerMe._instatic.TransFromPlay();
        Assert.Equal(2, Play.Get<Hero2Crys>("EnemyState").useBlieNumber);
        Assert.Equal("5/5", Play.Text("HeroStart/HeroCry"));
        GameControllerMe._instatic.TransFromPlay();
        Assert.Equal("0/6", Play.Text("HeroStart/HeroCry"));
        // Twenty more switches would go past ten, so both sides must stop at 10.
        for (int i = 0; i < 20; i++)
        {
            GameControllerMe._instatic.TransFromPlay();
        }
        Assert.Equal("0/10", Play.Text("HeroStart/HeroCry"));
        Assert.Equal(10, Play.Get<Hero2Crys>("EnemyState").useBlieNumber);
    }
}
