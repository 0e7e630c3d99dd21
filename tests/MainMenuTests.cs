/*
 * Covers the main menu across restarts: coins and toggle settings restored from PlayerPrefs, and
 * the once-a-day coin reward keyed on the saved PlayedDate. It also covers ad setup, the
 * newsletter call, quitting through Program.Main and the Music object kept alive between scenes.
 * Game.Restart checks what persists, while Game.Fresh starts from a cleared state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void OpensWithSavedCoinsDefaultSettingsGameDataAndAdSetupOnce()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("coins", 1234);
        Game.Restart();
        // Going to level select and back reloads the menu, yet ad setup is counted only once.
        Game.Do("click PlayClicked", "click MenuClicked");

        Assert.Equal("1,234", Game.Text("CoinsLabel"));
        Assert.Equal("Music On", Game.Text("MusicText"));
        Assert.Equal("Sound On", Game.Text("SoundText"));
        Assert.Equal(20, SSGameManager.instance.numberOfLevels);
        Assert.Equal(1, Game.Count("AdsorbAds.RewardedAdSetupComplete()"));
    }

    [Fact]
    public void DailyRewardIsPaidOnlyAfter24Hours()
    {
        Game.Fresh();
        Assert.NotEqual("", PlayerPrefs.GetString("PlayedDate"));
        Assert.Equal(0, SSGameManager.instance.coins);

        // 23 hours since the last play is under the 24-hour threshold, so no coins are paid. 25
        // hours pays 5000 and stamps PlayedDate with the current time, so an immediate restart
        // pays nothing more.
        PlayerPrefs.SetString("PlayedDate", DateTime.Now.AddHours(-23).ToString());
        Game.Restart();
        Assert.Equal(0, SSGameManager.instance.coins);

        PlayerPrefs.SetString("PlayedDate", DateTime.Now.AddHours(-25).ToString());
        Game.Restart();
        Assert.Equal(5000, SSGameManager.instance.coins);
        Assert.Equal("5,000", Game.Text("CoinsLabel"));
        Assert.True((DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("PlayedDate"))).TotalMinutes < 1);

        Game.Restart();
        Assert.Equal(5000, SSGameManager.instance.coins);
    }

    [Fact]
    public void TogglesFlipTheLabelsAndAreKeptForTheNextRun()
    {
        Game.Fresh();
        Game.Do("click toggleMusic", "click toggleSound");
        Assert.Equal("Music Off", Game.Text("MusicText"));
        Assert.Equal("Sound Off", Game.Text("SoundText"));

        Game.Restart();
        Assert.Equal("Music Off", Game.Text("MusicText"));
        Assert.Equal("Sound Off", Game.Text("SoundText"));
        // Music switched off before a restart sets the Music AudioSource's volume to zero.
        Assert.Equal(0f, GameObject.Find("Music").GetComponent<AudioSource>().volume);

        Game.Do("click toggleMusic");
        Assert.Equal("Music On", Game.Text("MusicText"));
    }

    [Fact]
    public void PlayOpensLevelSelectWithoutAnInterstitial()
    {
        Game.Fresh();
        // Even with fromGameScreen set, moving from the menu to level select shows no
        // interstitial.
        SSLevelManager.instance.fromGameScreen = true;
        Game.Do("click PlayClicked");
        Assert.Equal("LevelSelect", Player.sceneName);
        Assert.Equal(0, Game.Count("ShowInterstitialAd"));
    }

    [Fact]
    public void EmailReachesTheNewsletter()
    {
        Game.Fresh();
        Game.Do("click EmailClicked");
        Assert.Equal(1, Game.Count("AdsorbAds.ShowNewsletter()"));
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        Game.Fresh();
        // Program.Main reads commands from the console. The toggleMusic after QuitClicked is never
        // handled, so Music Off never appears in the log.
        Console.SetIn(new StringReader("click QuitClicked\nclick toggleMusic\n"));
        Program.Main();
        Assert.True(Application.quitRequested);
        Assert.DoesNotContain("Music Off", Game.log.ToString());
    }

    [Fact]
    public void OneMusicObjectLivesAcrossSceneLoads()
    {
        Game.Fresh();
        AudioSource music = GameObject.Find("Music").GetComponent<AudioSource>();
        Game.Do("click PlayClicked", "click MenuClicked", "click toggleMusic");
        // After the round trip exactly one Music object exists, and it is the same AudioSource
        // found before, now muted.
        Assert.Single(GameObject.scene, gameObject => gameObject.name == "Music");
        Assert.Same(music, GameObject.Find("Music").GetComponent<AudioSource>());
        Assert.Equal(0f, music.volume);
    }
}
