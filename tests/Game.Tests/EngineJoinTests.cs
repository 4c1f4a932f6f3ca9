/*
 * Checks the shared helpers: MathExtension.TextToCash's digit grouping and the delay
 * SceneLoad.LoadMethod waits before switching scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The game's own helpers that every screen uses, as the engine runs them.</summary>
public class EngineJoinTests
{
    [Fact]
    public void CashLabelsGroupDigitsAndKeepFormattedText()
    {
        Assert.Equal("1,000", MathExtension.TextToCash("1000"));
        // The rightmost group has three digits and the ones before it two, so 1234567 gives
        // 12,34,567.
        Assert.Equal("12,34,567", MathExtension.TextToCash("1234567"));
        Assert.Equal("0", MathExtension.TextToCash("0"));
        Assert.Equal("999", MathExtension.TextToCash("999"));
        // Text that is already grouped passes through unchanged.
        Assert.Equal("1,00,000", MathExtension.TextToCash(MathExtension.TextToCash("100000")));
    }

    [Fact]
    public void SceneLoadWaitsThreeTenthsOfASecond()
    {
        using (var game = new Game())
        {
            game.Run("wait 0.5", "press OkBut", "wait 1");
            SceneLoad.LoadMethod("Customize", Object.FindObjectOfType<MainMenu_UI>());
            // The switch must fall between 0.24 and 0.34 seconds after the call.
            game.Run("wait 0.24");
            Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
            game.Run("wait 0.1");
            Assert.Equal("Customize", SceneManager.GetActiveScene().name);
        }
    }
}
