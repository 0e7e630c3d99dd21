using UnityEngine;


/// <summary>
/// Lazily created singleton that turns Adsorb rewarded-ad events into coin grants and ready flags
/// for the UI.
/// </summary>
public class SSAdsManager {
	private static SSAdsManager _instance;
	
	/// <summary>
	/// Guards Initialise so the Adsorb handlers are subscribed only once; a second subscription
	/// would grant every reward twice.
	/// </summary>
	private bool initialised = false;

	public bool successReady = false;
	
	public bool helperReady = false;

	
	public bool neutralReady = false;

	//reward multipliers to help us vary the offers.
	private int successRewardMultiplier = 10;  // multiplies the coins earned this level by 10
	/// <summary>
	/// Shown to the player by the success ad setup, so it has to match successRewardMultiplier.
	/// </summary>
	private string successRewardText = "x10 Coins Earned this Level";

	private int helperCoinsReward = 50000;  // Reward of 50,000 coins to helper ad
	/// <summary>
	/// Display text for the helper offer; keep it in step with helperCoinsReward.
	/// </summary>
	private string helperCoinsText = "50,000";

	private int neutralCoinsReward = 1000000; // Reward of 1,000,000 coins to neutral offer
	
	public static SSAdsManager instance {
		get {
			if(_instance==null){
				_instance = new SSAdsManager();
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// Handlers must be attached before RewardedAdSetupComplete is called, so keep that call last.
	/// </summary>
	public void Initialise () {
		// Do not initialise multiple times
		if(initialised){
			return;
		}
		initialised = true;
		
		//Initialise Adsorb callbacks
		AdsorbEvents.adsorbOnSuccessRewardedAdReady += adsorbOnSuccessRewardedAdReady;
		AdsorbEvents.adsorbOnSuccessRewardedAdUnavailable += adsorbOnSuccessRewardedAdUnavailable;

		AdsorbEvents.adsorbOnSuccessRewardGranted += adsorbOnSuccessRewardGranted;

		AdsorbEvents.adsorbOnHelperRewardedAdReady += adsorbOnHelperRewardedAdReady;
		AdsorbEvents.adsorbOnHelperRewardedAdUnavailable += adsorbOnHelperRewardedAdUnavailable;
		AdsorbEvents.adsorbOnHelperRewardGranted += adsorbOnHelperRewardGranted;
		
		AdsorbEvents.adsorbOnNeutralRewardedAdReady += adsorbOnNeutralRewardedAdReady;
		AdsorbEvents.adsorbOnNeutralRewardedAdUnavailable += adsorbOnNeutralRewardedAdUnavailable;
		AdsorbEvents.adsorbOnNeutralRewardGranted += adsorbOnNeutralRewardGranted;
		
		AdsorbEvents.adsorbOnVirtualCurrencyGranted += adsorbOnVirtualCurrencyGranted;
		
		// set up auto mode for ad buttons defaults from the adsorb dashboard
		AdsorbAds.SetSuccessAdsAutoMode("Level Complete!", successRewardText, false); 
		AdsorbAds.SetHelperAdsAutoMode("Need more Coins?", "Watch a short message and get an extra", helperCoinsText, "Tap to get more Coins", false);
		AdsorbAds.SetNeutralAdsAutoMode("Get More Coins", "Take a short survey and get 1,000,000 coins!", false);
		AdsorbAds.RewardedAdSetupComplete();
	}

	// =====================================================================
	// Success offer code - offers that are shown on success at end of level
	// =====================================================================
	
	public void adsorbOnSuccessRewardedAdReady (string filterName) {
		successReady = true;
	}
	
	public void adsorbOnSuccessRewardedAdUnavailable (string filterName) {
		successReady = false;
	}
	
	public void adsorbOnSuccessRewardGranted (string filterName) {
		//If the user has opted in to redeem a reward and the ad url has been opened via user's click
		successReady = false;
		
		// Reward is the stored score of the current level times the multiplier, e.g. a score of
		// 1200 gives 12000 coins. A level with no stored score gives 0.
		SSGameManager.instance.coins += SSGameManager.instance.getLevelScore(SSLevelManager.instance.currentLevel) * successRewardMultiplier;
	}

	// =====================================================================
	// Helper offer code - ads that are shown from competitor's apps
	// =====================================================================
	
	public void adsorbOnHelperRewardedAdReady (string filterName) {
		helperReady = true;
	}
	
	public void adsorbOnHelperRewardedAdUnavailable (string filterName) {
		helperReady = false;
	}
	
	public void adsorbOnHelperRewardGranted (string filterName) {
		//If the user has opted in to redeem a reward and the ad url has been opened via user's click
		helperReady = false;


		// Coins is an int, so repeated large grants can overflow past int.MaxValue.
		SSGameManager.instance.coins += helperCoinsReward;
	}

	// =====================================================================
	// Neutral offer code - ads where the player must fill out survey/sign up for account etc.
	// =====================================================================

	public void adsorbOnNeutralRewardedAdReady (string filterName) {
		neutralReady = true;
	}
	
	public void adsorbOnNeutralRewardedAdUnavailable (string filterName) {
		neutralReady = false;
	}
	
	public void adsorbOnNeutralRewardGranted (string filterName) {
		//If the user has opted in to redeem a reward and the ad url has been opened via user's click
		neutralReady = false;

		SSGameManager.instance.coins += neutralCoinsReward;
	}
	
	/// <summary>
	/// The amount argument is ignored; every grant adds neutralCoinsReward.
	/// </summary>
	public void adsorbOnVirtualCurrencyGranted (int amount) {
		SSGameManager.instance.coins += neutralCoinsReward;
	}
}
