/*
 * Drives the game through scripted presses and waits to check the shop's pack prices and purchases
 * and the Upgrade screen's cards. Each test starts from Menu, seeds card counts, cash or powers in
 * PlayerPrefs, runs input, and then reads game.Screen, PlayerPrefs and static flags such as
 * CardManager.usedBattingCard. Paid purchases only grant anything after
 * UM_InAppPurchaseManager.Client.SucceedPurchasesForTest(true), and each test that turns this on
 * sets it back to false at its end, since the client is static.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The shop and the upgrade cards.</summary>
public class ShopTests
{
    /// <summary>
    /// The order fixes what Counts returns: batting, bowling, energy, batting XP, bowling XP, so
    /// "2,2,2,1,2" is read in that order.
    /// </summary>
    static readonly string[] CountKeys = { "BattingCardCount", "BowlingCardCount", "EnergyCardCount", "BattingXpCardCount", "BowlingXpCardCount" };

    /// <summary>
    /// Joins the five PlayerPrefs counts with commas, so one string comparison checks them all.
    /// </summary>
    static string Counts() { return string.Join(",", CountKeys.Select(k => PlayerPrefs.GetInt(k))); }

    static Game Menu()
    {
        // A new game whose first screen is passed with OkBut, leaving the main menu for the tests'
        // own input.
        var game = new Game();
        game.Run("wait 0.5", "press OkBut", "wait 1");
        return game;
    }

    [Fact]
    public void ShopShowsTheSixPricesAndAnswersEveryPackUnpaid()
    {
        using (var game = Menu())
        {
            game.Run("press ShopBut", "wait 1");
            // Exactly six price labels must match the pattern, one per pack listed below, and the
            // gold pack's must read 4.99.
            Assert.Equal(6, Regex.Matches(game.Screen, @"PackPrice: USD \d\.\d\d").Count);
            Assert.Contains("GoldPackPrice: USD 4.99", game.Screen);
            // Between packs the loop presses BackBut and then TotalCashShop, so each pack is
            // pressed on a fresh visit to the shop.
            foreach (string pack in new[] { "BronzePack", "SilverPack", "GoldPack", "SmallCashPack", "MediumCashPack", "LargeCashPack" })
                game.Run("press " + pack, "wait 0.1", "press BackBut", "wait 1", "press TotalCashShop", "wait 1");
            // Unpaid presses must leave the starting cash of 1000 and all five counts at zero.
            Assert.Equal(1000, PlayerPrefs.GetInt("Cash"));
            Assert.Equal("0,0,0,0,0", Counts());
            game.Run("key Escape", "wait 1");
            Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
            // A shop opened from the friendly team select through TotalCashShop must return there
            // on BackBut, not to the main menu.
            game.Run("press PlayBut", "wait 1", "press FriendlyBut", "wait 1", "press TotalCashShop", "wait 1", "press BackBut", "wait 1");
            Assert.Equal("FriendlyTeamSelect", SceneManager.GetActiveScene().name);
        }
    }

    /// <summary>
    /// Every count starts at 1. Bronze at powers 50 and 50 must end at 2,2,2,1,2: one batting,
    /// bowling, energy and bowling XP card, and no batting XP. Silver with batting power 100 and
    /// Gold with bowling power 100 leave that skill's XP count at 1, so an XP card of a full power
    /// is counted as the plain card instead.
    /// </summary>
    [Theory]
    [InlineData("BronzePack", 50, 50, "2,2,2,1,2")]
    [InlineData("SilverPack", 100, 50, "4,3,2,1,2")]
    [InlineData("GoldPack", 50, 100, "4,5,3,3,1")]
    public void APaidCardPackAddsItsCardsAndGivesXpCardsOfAFullPowerAsPlainCards(string pack, int batPow, int bowPow, string counts)
    {
        using (var game = Menu())
        {
            foreach (string key in CountKeys) PlayerPrefs.SetInt(key, 1);
            PlayerPrefs.SetInt("MyPlayerBatPow", batPow);
            PlayerPrefs.SetInt("MyPlayerBowPow", bowPow);
            UM_InAppPurchaseManager.Client.SucceedPurchasesForTest(true);
            game.Run("press ShopBut", "wait 1", "press " + pack, "wait 0.1");
            Assert.Equal(counts, Counts());
            // Just after the purchase the cards are on screen and the pack button is shown off.
            // Four seconds later both are gone, so the pack can be bought again.
            Assert.Contains("CardName: Batting", game.Screen);
            Assert.Contains(pack + "(off)", game.Screen);
            game.Run("wait 4");
            Assert.DoesNotContain(pack + "(off)", game.Screen);
            Assert.DoesNotContain("CardName", game.Screen);
            UM_InAppPurchaseManager.Client.SucceedPurchasesForTest(false);
        }
    }

    [Fact]
    public void APaidCashPackAddsItsCashAndTheLabelCountsUp()
    {
        using (var game = Menu())
        {
            const string pack = "MediumCashPack";
            // The cash this pack must add to the starting 1000.
            const int cash = 150000;
            UM_InAppPurchaseManager.Client.SucceedPurchasesForTest(true);
            game.Run("press ShopBut", "wait 1", "press " + pack, "wait 1");
            Assert.Equal(1000 + cash, PlayerPrefs.GetInt("Cash"));
            // One second in, the TotalCash label is parsed without its commas. It must lie
            // strictly between the old and the new cash, which shows that it counts up rather than
            // jumping.
            int shown = int.Parse(GameObject.Find("TotalCash").GetComponent<Text>().text.Replace(",", ""));
            Assert.InRange(shown, 1001, 1000 + cash - 1);
            game.Run("wait 1.5");
            // After 2.5 s in all, the label shows the final 151,000 as formatted by
            // MathExtension.TextToCash.
            Assert.Contains("TotalCash: " + MathExtension.TextToCash((1000 + cash).ToString()), game.Screen);
            UM_InAppPurchaseManager.Client.SucceedPurchasesForTest(false);
        }
    }

    [Fact]
    public void EveryPaidPackIsGrantedOnceAfterAVisitLeftAndASecondPackInOneVisit()
    {
        using (var game = Menu())
        {
            UM_InAppPurchaseManager.Client.SucceedPurchasesForTest(true);
            // The shop is left and reopened before the first Bronze press, and a second Bronze is
            // bought in the same visit after its 4-second display. Starting from zero counts, two
            // packs must give 2,2,2,0,2, so neither the reopened shop nor the second pack grants a
            // pack twice.
            game.Run("press ShopBut", "wait 1", "press BackBut", "wait 1", "press ShopBut", "wait 1", "press BronzePack", "wait 4", "press BronzePack", "wait 0.1");
            Assert.Equal("2,2,2,0,2", Counts());
            Assert.Contains("CardName: Batting", game.Screen);
            UM_InAppPurchaseManager.Client.SucceedPurchasesForTest(false);
        }
    }

    [Fact]
    public void EachCardOfAPackShowsItsOwnTextureAndALaterPackIsNotFadedAlready()
    {
        using (var game = Menu())
        {
            // Images named Card(Clone) under Shop_Canvas are the cards a pack put on screen.
            Image[] Cards() { return GameObject.Find("Shop_Canvas").GetComponentsInChildren<Image>().Where(i => i.name == "Card(Clone)").ToArray(); }
            UM_InAppPurchaseManager.Client.SucceedPurchasesForTest(true);
            game.Run("press ShopBut", "wait 1", "press BronzePack", "wait 0.1");
            Texture[] textures = Object.FindObjectOfType<CardPackManager>().cardTextures;
            // A Bronze pack shows four cards whose textures are entries 0, 1, 2 and 4 of
            // CardPackManager.cardTextures, in that order.
            Assert.Equal(new[] { textures[0], textures[1], textures[2], textures[4] }, Cards().Select(c => c.material.mainTexture));
            // The first pack's materials, kept so they can be compared after they have faded.
            Material[] faded = Cards().Select(c => c.material).ToArray();
            game.Run("wait 4", "press BronzePack", "wait 0.1");
            // The second pack's cards must share no material with the first's, so a fade left on
            // an old material cannot show on the new cards.
            Assert.Empty(Cards().Select(c => c.material).Intersect(faded));
            UM_InAppPurchaseManager.Client.SucceedPurchasesForTest(false);
        }
    }

    /// <summary>From the main menu to a friendly's squad, then Upgrade.</summary>
    static readonly string[] ToUpgrade = { "press PlayBut", "wait 1", "press FriendlyBut", "wait 1", "press OkBut", "wait 1", "press UpgradeBut", "wait 1" };

    /// <summary>Opens Upgrade in a tournament's state, without playing into a tournament.</summary>
    static void TourUpgrade()
    {
        GameMode_UI.gameMode = 3;
        // Sixteen players with ids 1 to 16 and equal stats make up the squad that Upgrade reads in
        // tournament mode 3.
        SquadSelectionUI.currentTeamPlayersList = Enumerable.Range(1, 16).Select(i => new Player(i, "Player " + i, "CSG", "Batsman", "Right Handed", "Fast Seam", 80, 60, "Tan", i)).ToList();
        Engine.LoadScene("Upgrade");
    }

    [Fact]
    public void AHeldCardIsTakenBackWholeAndABattingCardPowersTheNextBatsman()
    {
        using (var game = Menu())
        {
            PlayerPrefs.SetInt("BattingCardCount", 2);
            PlayerPrefs.SetInt("BowlingCardCount", 1);
            game.Run(ToUpgrade);
            // The second BattingCard press, with one card already held, shows AlreadyUsed instead
            // of taking another, so the count stays at 1 of 2.
            game.Run("press BattingCard", "wait 1", "press BattingCard");
            Assert.Contains("BattingCardCount: 1", game.Screen);
            Assert.Contains("AlreadyUsed:", game.Screen);
            // Pressing the held card in slot PresentCard0 returns it whole: the count goes back to
            // 2 and the slot disappears.
            game.Run("press PresentCard0", "wait 1");
            Assert.Contains("BattingCardCount: 2", game.Screen);
            Assert.DoesNotContain("PresentCard0", game.Screen);
            // A bowling card that is held and then taken back before OK leaves neither static used
            // flag set.
            game.Run("press BowlingCard", "wait 1", "press PresentCard0", "wait 1", "press OkBut", "wait 1");
            Assert.False(CardManager.usedBattingCard || CardManager.usedBowlingCard);
            // Confirming with a batting card held spends one card in PlayerPrefs (2 to 1), sets
            // CardManager.usedBattingCard and returns to SquadSelection.
            game.Run("press UpgradeBut", "wait 1", "press BattingCard", "wait 1", "press OkBut", "wait 1");
            Assert.Equal(1, PlayerPrefs.GetInt("BattingCardCount"));
            Assert.True(CardManager.usedBattingCard);
            Assert.Equal("SquadSelection", SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void HeldCardsStayUsedOnEveryLaterVisit()
    {
        using (var game = Menu())
        {
            PlayerPrefs.SetInt("BattingCardCount", 3);
            game.Run(ToUpgrade);
            game.Run("press BattingCard", "wait 1");
            // Each pass leaves Upgrade with OK and comes back. The card held before the loop must
            // still block a new one on both visits, and the count ends at 2 of 3, so only one card
            // is spent.
            for (int visit = 0; visit < 2; visit++)
            {
                game.Run("press OkBut", "wait 1", "press UpgradeBut", "wait 1", "press BattingCard");
                Assert.Contains("AlreadyUsed:", game.Screen);
            }
            Assert.Equal(2, PlayerPrefs.GetInt("BattingCardCount"));
        }
    }

    [Fact]
    public void ACardUsedAfterTheFirstHeldIsTakenBackFillsTheFirstSlot()
    {
        using (var game = Menu())
        {
            PlayerPrefs.SetInt("BattingCardCount", 1);
            PlayerPrefs.SetInt("BowlingCardCount", 1);
            game.Run(ToUpgrade);
            // Batting goes into slot 0 and bowling into slot 1. After batting is taken back and
            // pressed again, both slots must show, and OK must count both cards as used.
            game.Run("press BattingCard", "wait 1", "press BowlingCard", "wait 1", "press PresentCard0", "wait 1", "press BattingCard", "wait 1");
            Assert.Contains("PresentCard0, PresentCard1", game.Screen);
            game.Run("press OkBut", "wait 1");
            Assert.True(CardManager.usedBattingCard && CardManager.usedBowlingCard);
        }
    }

    [Fact]
    public void XpCardsRaiseThePowerByOneUpTo100AndAreNotForSale()
    {
        using (var game = Menu())
        {
            PlayerPrefs.SetInt("BattingXpCardCount", 2);
            PlayerPrefs.SetInt("BowlingXpCardCount", 1);
            PlayerPrefs.SetInt("MyPlayerBatPow", 99);
            PlayerPrefs.SetInt("MyPlayerBowPow", 60);
            game.Run(ToUpgrade);
            // Two batting XP presses from 99: the first reaches 100, and the second still uses up
            // a card, so the power ends at 100 with none left. The second bowling XP press finds
            // no card, so 60 only goes to 61.
            game.Run("press BattingXpCard", "press BattingXpCard", "press BowlingXpCard", "press BowlingXpCard", "press MyPlayerTab");
            Assert.Contains("MyPlayerBatPow: 100", game.Screen);
            Assert.Contains("MyPlayerBowPow: 61", game.Screen);
            Assert.Equal(0, PlayerPrefs.GetInt("BattingXpCardCount"));
            // XP cards offer no purchase button.
            Assert.DoesNotContain("PurchaseBuyBut", game.Screen);
        }
    }

    [Fact]
    public void InATournamentAnEnergyCardTakesOneOffEveryEnergyDrop()
    {
        using (var game = Menu())
        {
            // The energy path is pointed into the game's file area before the file is written, so
            // Upgrade reads this file.
            SquadManager.tourEnergyXmlPath = game.File("TourEnergy.xml");
            // Players 1, 2 and 3 start with energy drops of 2, 0 and 1.
            int[] drops = { 2, 0, 1 };
            new TourPlayerEnergyListData { tourPlayerEnergyList = drops.Select((d, i) => new TourPlayerEnergy(i + 1, d)).ToArray() }.Save(SquadManager.tourEnergyXmlPath);
            PlayerPrefs.SetInt("EnergyCardCount", 3);
            TourUpgrade();
            game.Run("wait 0.1");
            Assert.Contains("EnergyDrop: -2", game.Screen);
            // One energy card lowers every nonzero drop by one, so 2,0,1 becomes 1,0,0. The card
            // stays while any drop remains.
            game.Run("press EnergyCard");
            Assert.Contains("<TourPlayerEnergy id=\"1\" energyDrop=\"1\" />", File.ReadAllText(SquadManager.tourEnergyXmlPath));
            Assert.NotNull(GameObject.Find("EnergyCard"));
            // The second press clears the last drop, leaving all three at 0. The card's button
            // goes away, and the count falls from 3 to 1.
            game.Run("press EnergyCard");
            Assert.Null(GameObject.Find("EnergyCard"));
            Assert.Equal(1, PlayerPrefs.GetInt("EnergyCardCount"));
            Assert.Equal(3, Regex.Matches(File.ReadAllText(SquadManager.tourEnergyXmlPath), "energyDrop=\"0\"").Count);
        }
    }

    [Fact]
    public void ACardWithNoCountIsBoughtForItsPriceOrShowsWhatCashIsMissing()
    {
        using (var game = Menu())
        {
            // 6000 cash buys one 5,000 bowling card and leaves 1000.
            PlayerPrefs.SetInt("Cash", 6000);
            game.Run(ToUpgrade);
            game.Run("press BowlingCard");
            Assert.Contains("CardContent: Buy for 5,000", game.Screen);
            game.Run("press PurchaseBuyBut", "wait 0.1");
            Assert.Equal(1000, PlayerPrefs.GetInt("Cash"));
            Assert.Contains("BowlingCardCount: 1", game.Screen);
            // Holding the bought card brings the count back to 0. Pressing the card again offers
            // the buy, showing the 4,000 missing (the 5,000 price less the 1,000 cash) without
            // charging.
            game.Run("press BowlingCard", "wait 1", "press BowlingCard", "press PurchaseBuyBut");
            Assert.Contains("RemainingCash: 4,000", game.Screen);
            Assert.Equal(1000, PlayerPrefs.GetInt("Cash"));
            // From the missing-cash prompt the shop opens, and its BackBut returns to Upgrade.
            game.Run("press CashNotAvaShopBut", "wait 1", "press BackBut", "wait 1");
            Assert.Equal("Upgrade", SceneManager.GetActiveScene().name);
        }
    }
}
