/*
 * During a level, turns score gains into coins: each frame Update compares the score with the last
 * value seen and adds the difference to the saved coin total and its label.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayAreaManager : MonoBehaviour
{
    public GameObject background;
    public GameObject coinsLabel;
    /// <summary>
    /// Last score seen, starting at 0; a score rising to 120 and then to 300 adds 120 and then 180
    /// coins.
    /// </summary>
    private long scoreCheck;

    public int thisScore;

    // Use this for initialization
    private void Start()
    {
        coinsLabel.GetComponent<Text>().text = string.Format("{0:n0}", SSGameManager.instance.coins);
        // Starts the background shader's _EffectAmount at 1, the value PopInScript later tweens
        // down to 0.
        background.GetComponent<SpriteRenderer>().material.SetFloat("_EffectAmount", 1);

        GameObject.Find("GameManagerPanel").GetComponent<AudioPlayer>().enableSoundFX = SSSoundManager.instance.isSoundOn();
    }

    // Update is called once per frame
    private void Update()
    {
        if (JMFUtils.gm.score != scoreCheck)
        {
            UpdateCoinsValue(JMFUtils.gm.score - scoreCheck);
            scoreCheck = JMFUtils.gm.score;
        }
    }

    private void UpdateCoinsValue(long coinsGained)
    {
        // Convert.ToInt32 throws OverflowException for a gain outside the int range.
        SSGameManager.instance.coins += System.Convert.ToInt32(coinsGained);
        coinsLabel.GetComponent<Text>().text = string.Format("{0:n0}", SSGameManager.instance.coins);
    }

    public void GoToLevelSelect()
    {
        Application.LoadLevel(1);
    }
}
