/*
 * Drives the level-select scene through scripted Game commands and checks what the player sees:
 * lock overlays, the level and coin labels, swiping between panels, unlock costs and the Play
 * button's modes. Each test resets state with Game.Fresh and seeds coins or progress on
 * SSGameManager.instance. It then clicks PlayClicked from the main menu to reach level select, so
 * the scene opens with the seeded values. OpenLevelSelect bundles those steps, and tests that seed
 * more than coins repeat them inline.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests
{
    /// <summary>
    /// Coins are seeded before PlayClicked so the scene opens with them; the returned manager gives
    /// direct access to panels and MoveToLevel.
    /// </summary>
    private static LevelSelectManager OpenLevelSelect(int coins)
    {
        Game.Fresh();
        SSGameManager.instance.coins = coins;
        Game.Do("click PlayClicked");
        return GameObject.Find("LevelSelect").GetComponent<LevelSelectManager>();
    }

    /// <summary>
    /// A panel's third child is its lock overlay, and an active overlay means the level is shown as
    /// locked.
    /// </summary>
    private static bool Locked(LevelSelectManager manager, int panelNo)
    {
        return manager.panels[panelNo].transform.GetChild(2).gameObject.activeSelf;
    }

    [Fact]
    public void OpensAtTheMaxLevelWithLocksOnLockedLevelsOnly()
    {
        Game.Fresh();
        SSGameManager.instance.coins = 5000;
        // Spends all 5000 coins to unlock index 1, so the coin label expected below is 0 and only
        // panels 0 and 1 are unlocked.
        SSGameManager.instance.unlockLevel(1, 5000);
        Game.Do("click PlayClicked");
        LevelSelectManager manager = GameObject.Find("LevelSelect").GetComponent<LevelSelectManager>();

        Assert.Equal("0", Game.Text("CoinsLabel"));
        Assert.Equal("Level 3", Game.Text("LevelLabel"));
        Assert.False(Locked(manager, 0));
        Assert.False(Locked(manager, 1));
        Assert.True(Locked(manager, 2));
        Assert.True(Locked(manager, 19));
    }

    [Fact]
    public void SwipesMoveOneLevelWithinTheFirstAndLastAndShortDragsSnapBack()
    {
        LevelSelectManager manager = OpenLevelSelect(0);
        // A 150-unit leftward drag moves on one level, and the wait lets the panels settle. Panels
        // sit 320 apart, so with index 1 centred, panel 0 is at -320 and panel 2 at 320.
        Game.Do("drag -150", "wait 0.3");
        Assert.Equal("Level 2", Game.Text("LevelLabel"));
        Assert.Equal(-320f, manager.panels[0].transform.localPosition.x);
        Assert.Equal(320f, manager.panels[2].transform.localPosition.x);
        Assert.Equal(135f, manager.panels[2].transform.localPosition.y);

        // A 50-unit drag is too short to change level and snaps panel 1 back to the centre.
        Game.Do("drag -50", "wait 0.3");
        Assert.Equal("Level 2", Game.Text("LevelLabel"));
        Assert.Equal(0f, manager.panels[1].transform.localPosition.x);

        // The second rightward drag starts from Level 1, finds no earlier level and leaves the
        // label unchanged.
        Game.Do("drag 150", "drag 150");
        Assert.Equal("Level 1", Game.Text("LevelLabel"));

        // Index 19 is the last of the 20 levels, so a further leftward drag stays on Level 20.
        manager.MoveToLevel(19);
        Game.Do("drag -150");
        Assert.Equal("Level 20", Game.Text("LevelLabel"));
    }

    [Fact]
    public void StatusShowsScoreCostAndTheButtonForTheCoins()
    {
        Game.Fresh();
        SSGameManager.instance.setLevelScore(0, 700);
        SSGameManager.instance.coins = 15000;
        Game.Do("click PlayClicked");
        LevelSelectManager manager = GameObject.Find("LevelSelect").GetComponent<LevelSelectManager>();
        Assert.Equal("Best score: 700", Game.Text("LevelStatusLabel"));
        Assert.Equal("Play", Game.Text("PlayButtonLabel"));

        // Index 2 costs 15,000 and the 15,000 seeded coins are enough, so the button offers
        // Unlock. The selected panel's background sprite is also set on the manager's background.
        manager.MoveToLevel(2);
        Assert.Equal("Unlock for\n15,000 coins", Game.Text("LevelStatusLabel"));
        Assert.Equal("Unlock", Game.Text("PlayButtonLabel"));
        Assert.Same(manager.panels[2].transform.GetChild(1).FindChild("PanelBackground").GetComponent<Image>().sprite, manager.background.GetComponent<Image>().sprite);

        // Index 3 costs 25,000, which is more than the player holds, so the button switches to Get
        // Coins.
        manager.MoveToLevel(3);
        Assert.Equal("Unlock for\n25,000 coins", Game.Text("LevelStatusLabel"));
        Assert.Equal("Get Coins", Game.Text("PlayButtonLabel"));
    }

    [Fact]
    public void UnlockTakesTheCostAndSurvivesARestart()
    {
        LevelSelectManager manager = OpenLevelSelect(6000);
        // Dragging selects index 1, whose 5000 cost leaves 1000 of the 6000 coins.
        Game.Do("drag -150", "click PlayClicked");
        Assert.Equal(1000, SSGameManager.instance.coins);
        Assert.Equal("1,000", Game.Text("CoinsLabel"));
        Assert.False(Locked(manager, 1));
        Assert.Equal("NEW Level", Game.Text("LevelStatusLabel"));
        Assert.Equal("Play", Game.Text("PlayButtonLabel"));

        // Short of coins, unlocking takes nothing.
        SSGameManager.instance.unlockLevel(2, 15000);
        Assert.False(SSGameManager.instance.getLevelUnlocked(2));
        Assert.Equal(1000, SSGameManager.instance.coins);

        Game.Restart();
        Assert.True(SSGameManager.instance.getLevelUnlocked(1));
    }

    [Fact]
    public void PlayOnAnUnlockedLevelLoadsItsScene()
    {
        LevelSelectManager manager = OpenLevelSelect(5000);
        // The first click unlocks index 1 with all 5000 coins and the second plays it; the scene
        // name uses the zero-based index.
        Game.Do("drag -150", "click PlayClicked", "click PlayClicked");
        Assert.Equal("level1", Player.sceneName);
        Assert.Equal(1, SSLevelManager.instance.currentLevel);
    }

    [Fact]
    public void ShortOfCoinsShowsTheHelperAdElseTheNeutralAdElseTheOfferWall()
    {
        OpenLevelSelect(0);
        // With no rewarded ad ready, the offer wall is reported; once a neutral ad is ready it is
        // shown; once a helper ad is also ready the helper is preferred and the neutral count
        // stays at 1.
        Game.Do("drag -150", "click PlayClicked");
        Assert.Equal(1, Game.Count("AdsorbAds.ReportAchievement(offer_wall)"));

        Game.Do("ad NeutralRewardedAdReady", "click PlayClicked");
        Assert.Equal(1, Game.Count("AdsorbAds.ShowNeutralAd()"));

        Game.Do("ad HelperRewardedAdReady", "click PlayClicked");
        Assert.Equal(1, Game.Count("AdsorbAds.ShowHelperAd()"));
        Assert.Equal(1, Game.Count("AdsorbAds.ShowNeutralAd()"));
        Assert.Equal("LevelSelect", Player.sceneName);
    }

    [Fact]
    public void MenuReturnsToTheMainMenu()
    {
        OpenLevelSelect(0);
        Game.Do("click MenuClicked");
        Assert.Equal("MainMenu", Player.sceneName);
    }

    [Fact]
    public void CoinsFromARewardUpdateTheLabelStatusAndButton()
    {
        OpenLevelSelect(0);
        Game.Do("drag -150");
        Assert.Equal("Get Coins", Game.Text("PlayButtonLabel"));
        // The helper reward adds 50,000 coins, enough for index 1, so the button changes to Unlock
        // without the level changing.
        Game.Do("ad HelperRewardGranted");
        Assert.Equal("50,000", Game.Text("CoinsLabel"));
        Assert.Equal("Unlock", Game.Text("PlayButtonLabel"));
        Assert.Equal("Level 2", Game.Text("LevelLabel"));
    }
}
