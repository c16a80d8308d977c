/*
 * Loads each scene, lets three seconds pass and expects nothing in the error log.
 */
using Xunit;

public class SceneTests
{
    [Theory]
    [InlineData("Start")]
    [InlineData("Loading")]
    [InlineData("GameUgui")]
    public void SceneRunsWithoutExceptions(string scene)
    {
        Play.Load(scene);
        Play.Run("wait 3");
        Assert.Empty(Play.errors);
    }
}
