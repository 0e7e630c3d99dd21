/*
 * Sets up the main menu. Start initialises the sound, game-data and ad managers before anything
 * reads them, grants a daily coin reward, then shows the coin total and the music and sound
 * states. The buttons start play, open a newsletter, quit, or toggle music and sound, and each
 * toggle rewrites its label from the manager's new state.
 */
using UnityEngine;
using UnityEngine.UI;


public class MainMenuManager : MonoBehaviour
{

    public GameObject coinsLabel;
    public GameObject background;
    public GameObject particleEffect;

    // Use this for initialization
    void Start()
    {
        SSSoundManager.instance.init();
        SSGameManager.instance.InitialiseGameData();
        SSAdsManager.instance.Initialise();
        AdsorbAds.EnableLocalNotification("Come back to collect your daily reward!");
        AdsorbAds.EnterGameScreen("main_menu", true);

        // PlayedDate holds the time of the last reward; an empty value means a first launch, which
        // records the time but gives no reward.
        string playedDate = PlayerPrefs.GetString("PlayedDate", string.Empty);
        if (playedDate == string.Empty)
        {
            playedDate = System.DateTime.Now.ToString();
            PlayerPrefs.SetString("PlayedDate", playedDate);
        }
        else
        {
            System.DateTime oldDate = new System.DateTime();
            System.DateTime.TryParse(playedDate, out oldDate); 
            System.DateTime newDate = System.DateTime.Now;
            // Days counts whole 24-hour spans, not calendar days: 23 hours later gives 0 and no
            // reward, 25 hours gives 1. If parsing fails, oldDate stays at DateTime's default, so
            // the difference is large and the reward is granted.
            int difference = (newDate - oldDate).Days;
            if (difference > 0)
            {
                PlayerPrefs.SetString("PlayedDate", System.DateTime.Now.ToString());
                // The reward is a flat 5000 coins however many days have passed.
                SSGameManager.instance.coins += 5000;
            }
        }

        coinsLabel.GetComponent<Text>().text = string.Format("{0:n0}", SSGameManager.instance.coins);

        if (SSSoundManager.instance.isMusicOn())
        {
            // MusicText and SoundText must exist in the scene, since GameObject.Find returns null
            // otherwise.
            GameObject.Find("MusicText").GetComponent<Text>().text = "Music On";
        }
        else
        {
            GameObject.Find("MusicText").GetComponent<Text>().text = "Music Off";
        }

        if (SSSoundManager.instance.isSoundOn())
        {
            GameObject.Find("SoundText").GetComponent<Text>().text = "Sound On";
        }
        else
        {
            GameObject.Find("SoundText").GetComponent<Text>().text = "Sound Off";
        }
    }

    public void PlayClicked()
    {
        AdsorbAds.LeaveGameScreen();
        // Clearing fromGameScreen stops LevelSelectManager from showing its interstitial, which it
        // does only when this flag is set.
        SSLevelManager.instance.fromGameScreen = false;
        Application.LoadLevel(1);
    }

    public void EmailClicked()
    {
        AdsorbAds.ShowNewsletter();
    }

    public void QuitClicked()
    {
        Application.Quit();
    }

    public void toggleMusic()
    {
        SSSoundManager.instance.toggleMusic();

        if (SSSoundManager.instance.isMusicOn())
        {
            GameObject.Find("MusicText").GetComponent<Text>().text = "Music On";
        }
        else
        {
            GameObject.Find("MusicText").GetComponent<Text>().text = "Music Off";
        }
    }

    public void toggleSound()
    {
        SSSoundManager.instance.toggleSound();

        if (SSSoundManager.instance.isSoundOn())
        {
            GameObject.Find("SoundText").GetComponent<Text>().text = "Sound On";
        }
        else
        {
            GameObject.Find("SoundText").GetComponent<Text>().text = "Sound Off";
        }
    }
}
