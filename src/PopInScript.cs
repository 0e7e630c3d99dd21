/*
 * Runs the end-of-level popup. Start saves a new best score, fills in the coins and best-score
 * texts, hides the top HUD and plays a staged animation. goToMenu leaves for scene 1, first
 * showing a ready rewarded ad and waiting for its outcome. The two loadMenuFrom handlers end that
 * wait and set fromGameScreen so the next screen knows a level was just played.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopInScript : MonoBehaviour
{
    public GameObject background;

    // Use this for initialization
    private void Start()
    {
        background = GameObject.Find("background");

        // The best score is replaced only by a strictly higher score.
        if (SSGameManager.instance.getLevelScore(SSLevelManager.instance.currentLevel) < JMFUtils.gm.score)
        {
            SSGameManager.instance.setLevelScore(SSLevelManager.instance.currentLevel, System.Convert.ToInt32(JMFUtils.gm.score));
        }

        GameObject.Find("Text1").GetComponent<Text>().text = "CoinsEarned: " + JMFUtils.gm.score.ToString();
        GameObject.Find("Text2").GetComponent<Text>().text = "Best Score: " + SSGameManager.instance.getLevelScore(SSLevelManager.instance.currentLevel).ToString();

        GameObject.Find("TopHUD").SetActive(false);

        // Fades _EffectAmount from 1 to 0 over 2 seconds through onTweenValue, which needs
        // background to have been found first.
        LeanTween.value(gameObject, onTweenValue, 1, 0, 2);
        GameObject.Find("Particle").GetComponent<ParticleSystem>().Play();

        // RoundedMask 1 is shrunk to zero now so it can pop in last.
        GameObject.Find("RoundedMask 1").transform.localScale = Vector3.zero;


        // The texts and then the mask scale up one after another, starting when the 2 second fade
        // ends and spaced 0.5 seconds apart, with an overshoot ease.
        LeanTween.scale(GameObject.Find("Text0"), new Vector3(1f, 1f, 1f), 0.8f).setEase(LeanTweenType.easeOutBack).setDelay(2.0f);
        LeanTween.scale(GameObject.Find("Text1"), new Vector3(1f, 1f, 1f), 0.8f).setEase(LeanTweenType.easeOutBack).setDelay(2.5f);
        LeanTween.scale(GameObject.Find("Text2"), new Vector3(1f, 1f, 1f), 0.8f).setEase(LeanTweenType.easeOutBack).setDelay(3.0f);
        LeanTween.scale(GameObject.Find("RoundedMask 1"), new Vector3(1f, 1f, 1f), 0.8f).setEase(LeanTweenType.easeOutBack).setDelay(3.5f);
    }

    private void onTweenValue(float val)
    {
        background.GetComponent<SpriteRenderer>().material.SetFloat("_EffectAmount", val);
    }

    public void goToMenu()
    {
		if (SSAdsManager.instance.successReady) {
			// Subscribing to dismissed, failed and granted means any outcome of the ad continues
			// to the next screen.
			AdsorbEvents.adsorbOnSuccessRewardedAdDismissed += loadMenuFromSuccess;
			AdsorbEvents.adsorbOnSuccessRewardedAdFailed += loadMenuFromSuccess;
			AdsorbEvents.adsorbOnSuccessRewardGranted += loadMenuFromSuccess;
			AdsorbAds.ShowSuccessAd ();
		} else if (SSAdsManager.instance.neutralReady) {
			AdsorbEvents.adsorbOnNeutralRewardedAdDismissed += loadMenuFromNeutral;
			AdsorbEvents.adsorbOnNeutralRewardedAdFailed += loadMenuFromNeutral;
			AdsorbEvents.adsorbOnNeutralRewardGranted += loadMenuFromNeutral;
			AdsorbAds.ShowNeutralAd ();
		} else {
			SSLevelManager.instance.fromGameScreen = true;
			Application.LoadLevel (1);
		}
    }

	public void loadMenuFromNeutral(string tag) {
		// Unsubscribing all three first means only the first event to arrive loads the scene, and
		// later ads never call back into this handler.
		AdsorbEvents.adsorbOnNeutralRewardedAdDismissed -= loadMenuFromNeutral;
		AdsorbEvents.adsorbOnNeutralRewardedAdFailed -= loadMenuFromNeutral;
		AdsorbEvents.adsorbOnNeutralRewardGranted -= loadMenuFromNeutral;
		SSLevelManager.instance.fromGameScreen = true;
		Application.LoadLevel (1);
	}

	public void loadMenuFromSuccess(string tag) {
		AdsorbEvents.adsorbOnSuccessRewardedAdDismissed -= loadMenuFromSuccess;
		AdsorbEvents.adsorbOnSuccessRewardedAdFailed -= loadMenuFromSuccess;
		AdsorbEvents.adsorbOnSuccessRewardGranted -= loadMenuFromSuccess;
		SSLevelManager.instance.fromGameScreen = true;
		Application.LoadLevel (1);
	}

}
