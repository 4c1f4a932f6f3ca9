using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
    [Fact]
    public void Scratch()
    {
        using (var game = new Game())
        {
            SquadSelectionUI.currentTeamPlayersList = Enumerable.Range(1, 16).Select(i => new Player(i, "Player " + i, "CSG", "Batsman", "Right Handed", "Fast", 80, 60, "", i)).ToList();
            GameMode_UI.gameMode = 1;
            PlayerPrefs.SetInt("Cash", 6000);
            PlayerPrefs.SetInt("BattingCardCount", 2);
            PlayerPrefs.SetInt("MyPlayerBatPow", 99);
            PlayerPrefs.SetInt("BattingXpCardCount", 2);
            Engine.LoadScene("Upgrade");
            game.Run("wait 0.1");
            System.Console.WriteLine(game.Screen);
            game.Run("press BattingCard", "wait 1");
            System.Console.WriteLine(game.Screen);
            game.Run("press BattingCard", "wait 0.1");
            System.Console.WriteLine(game.Screen);
            game.Run("press PresentCard0", "wait 1");
            System.Console.WriteLine(game.Screen);
            game.Run("press BowlingCard", "wait 0.1", "press PurchaseBuyBut", "wait 0.1");
            System.Console.WriteLine(game.Screen);
            game.Run("press BowlingCard", "wait 1", "press BattingXpCard", "press BattingXpCard", "press MyPlayerTab");
            System.Console.WriteLine(game.Screen);
            game.Run("press BowlingXpCard", "press BattingCard", "wait 0.1", "press PurchaseBuyBut", "wait 0.1");
            System.Console.WriteLine(game.Screen);
        }
    }
}
