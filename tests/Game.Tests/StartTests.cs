using Xunit;

public class StartTests
{
    [Fact]
    public void TheGameStartsOnMainMenu()
    {
        using (var game = new Game())
        {
            game.Run("wait 0.5");
            Assert.Contains("== MainMenu ==", game.Screen);
        }
    }
}
