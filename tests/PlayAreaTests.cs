/*
 * Plays level 0 through scripted score, finish and ad events. It checks the coin and best-score
 * bookkeeping and the level-complete animation timings, read from transforms and the background
 * shader's _EffectAmount. It also checks which ad is shown when leaving a finished level. The
 * first PlayClicked goes from the main menu to level select and the second starts the selected
 * level, so two clicks reach level0.
 */
using UnityEngine;
using Xunit;

public class PlayAreaTests
{
    /// <summary>
    /// The background material's _EffectAmount is 1 while playing and fades to 0 after finishing.
    /// </summary>
    private static Material Background()
    {
        return GameObject.Find("background").GetComponent<SpriteRenderer>().material;
    }

    [Fact]
    public void ScoreBecomesCoinsAndTheSoundSettingReachesTheBoard()
    {
        Game.Fresh();
        SSGameManager.instance.coins = 100;
        Game.Do("click toggleSound", "click PlayClicked", "click PlayClicked");
        Assert.Equal("100", Game.Text("CoinsLabel"));
        Assert.Equal(1f, Background().GetFloat("_EffectAmount"));
        Assert.False(GameObject.Find("GameManagerPanel").GetComponent<AudioPlayer>().enableSoundFX);

        // Each score event adds its points to coins: 100 + 150 + 1000 = 1100.
        Game.Do("score 150", "score 1000");
        Assert.Equal(1100, SSGameManager.instance.coins);
        Assert.Equal("1,100", Game.Text("CoinsLabel"));

        Game.Do("click GoToLevelSelect");
        Assert.Equal("LevelSelect", Player.sceneName);
    }

    [Fact]
    public void LevelCompleteKeepsTheBestScoreAndPopsIn()
    {
        Game.Fresh();
        SSGameManager.instance.setLevelScore(0, 9000);
        // A score of 6000 is below the stored 9000 and leaves the best at 9000, while Text1
        // reports the 6000 earned.
        Game.Do("click PlayClicked", "click PlayClicked", "score 6000", "finish");
        Assert.Equal(9000, SSGameManager.instance.getLevelScore(0));
        Assert.Equal("CoinsEarned: 6000", Game.Text("Text1"));
        Assert.Equal("Best Score: 9000", Game.Text("Text2"));
        Assert.Null(GameObject.Find("TopHUD"));
        Assert.True(GameObject.Find("Particle").GetComponent<ParticleSystem>().isPlaying);

        // Over two seconds after finishing, _EffectAmount falls from 1 to 0 and is about half at
        // one second. Text0 stays at zero scale until then and pops in by 2.8 seconds; Text2 and
        // RoundedMask 1 follow by 4.3 seconds.
        Game.Do("wait 1");
        Assert.InRange(Background().GetFloat("_EffectAmount"), 0.45f, 0.55f);
        Assert.Equal(0f, GameObject.Find("Text0").transform.localScale.x);
        Game.Do("wait 1");
        Assert.Equal(0f, Background().GetFloat("_EffectAmount"));

        Game.Do("wait 0.8");
        Assert.Equal(1f, GameObject.Find("Text0").transform.localScale.x);
        Assert.Equal(0f, GameObject.Find("Text2").transform.localScale.x);
        Assert.Equal(0f, GameObject.Find("RoundedMask 1").transform.localScale.x);
        Game.Do("wait 1.5");
        Assert.Equal(1f, GameObject.Find("Text2").transform.localScale.x);
        Assert.Equal(1f, GameObject.Find("RoundedMask 1").transform.localScale.y);

        // A later score of 9500 exceeds the stored 9000 and replaces it.
        Game.Do("click GoToLevelSelect", "click PlayClicked", "score 9500", "finish");
        Assert.Equal(9500, SSGameManager.instance.getLevelScore(0));
    }

    [Fact]
    public void GoToMenuShowsAReadySuccessAdElseNeutralAdElseLeavesAtOnce()
    {
        Game.Fresh();
        // A ready success ad is shown and the scene stays on level0 until the ad ends. Repeated
        // dismiss and fail events lead to one move to level select with one interstitial.
        Game.Do("ad SuccessRewardedAdReady", "click PlayClicked", "click PlayClicked", "finish", "click goToMenu");
        Assert.Equal(1, Game.Count("AdsorbAds.ShowSuccessAd()"));
        Assert.Equal("level0", Player.sceneName);
        Game.Do("ad SuccessRewardedAdDismissed", "ad SuccessRewardedAdDismissed", "ad SuccessRewardedAdFailed");
        Assert.Equal("LevelSelect", Player.sceneName);
        Assert.Equal(1, Game.Count("AdsorbAds.ShowInterstitialAd()"));

        // With the success ad unavailable and a neutral ad ready, the neutral ad is shown, and its
        // dismissal leads to level select with a second interstitial.
        Game.Do("ad SuccessRewardedAdUnavailable", "ad NeutralRewardedAdReady", "click PlayClicked", "finish", "click goToMenu");
        Assert.Equal(1, Game.Count("AdsorbAds.ShowNeutralAd()"));
        Game.Do("ad NeutralRewardGranted", "ad NeutralRewardedAdDismissed");
        Assert.Equal("LevelSelect", Player.sceneName);
        Assert.Equal(2, Game.Count("AdsorbAds.ShowInterstitialAd()"));

        // Finishing again and leaving here reaches level select right away, and the interstitial
        // count rises to 3.
        Game.Do("click PlayClicked", "finish", "click goToMenu");
        Assert.Equal("LevelSelect", Player.sceneName);
        Assert.Equal(3, Game.Count("AdsorbAds.ShowInterstitialAd()"));
    }

    [Fact]
    public void AdRewardsAddTheirCoinsOnceAndReadyFlagsFollowTheEvents()
    {
        Game.Fresh();
        Game.Do("click PlayClicked", "click MenuClicked");
        SSGameManager.instance.setLevelScore(3, 700);
        SSLevelManager.instance.currentLevel = 3;
        // The success reward is ten times the current level's best score: 700 × 10 = 7000. The
        // helper adds 50,000, the neutral adds 1,000,000, and a virtual-currency grant of 5 adds
        // another 1,000,000.
        Game.Do("ad SuccessRewardGranted");
        Assert.Equal(7000, SSGameManager.instance.coins);
        Game.Do("ad HelperRewardGranted");
        Assert.Equal(57000, SSGameManager.instance.coins);
        Game.Do("ad NeutralRewardGranted");
        Assert.Equal(1057000, SSGameManager.instance.coins);
        Game.Do("ad VirtualCurrencyGranted 5");
        Assert.Equal(2057000, SSGameManager.instance.coins);

        // Ready events set each flag, and Unavailable events clear them.
        Game.Do("ad SuccessRewardedAdReady", "ad HelperRewardedAdReady", "ad NeutralRewardedAdReady");
        Assert.True(SSAdsManager.instance.successReady && SSAdsManager.instance.helperReady && SSAdsManager.instance.neutralReady);
        Game.Do("ad SuccessRewardedAdUnavailable", "ad HelperRewardedAdUnavailable", "ad NeutralRewardedAdUnavailable");
        Assert.False(SSAdsManager.instance.successReady || SSAdsManager.instance.helperReady || SSAdsManager.instance.neutralReady);
    }

    [Fact]
    public void ProgressSurvivesARestart()
    {
        Game.Fresh();
        SSGameManager.instance.coins = 20000;
        // Unlocking index 4 directly costs 15,000 of the 20,000 coins while index 3 stays locked.
        // Coins, unlock and score are all expected back after the restart.
        SSGameManager.instance.unlockLevel(4, 15000);
        SSGameManager.instance.setLevelScore(4, 321);

        Game.Restart();
        Assert.Equal(5000, SSGameManager.instance.coins);
        Assert.True(SSGameManager.instance.getLevelUnlocked(4));
        Assert.False(SSGameManager.instance.getLevelUnlocked(3));
        Assert.Equal(321, SSGameManager.instance.getLevelScore(4));
    }
}
