/*
 * Drives the level select screen, where one panel per level sits in a horizontal row spaced
 * levelPanelOffset apart and the player swipes or presses buttons to move between them. Start
 * reads the coin total, places and lock-marks the panels in SetUpLevels, then jumps to the level
 * from getMaxLevel through MoveToLevel. MoveToLevel is the one place that tweens the row, swaps
 * the background sprite and rewrites the level, status and play-button labels. Update and
 * PlayClicked call it again whenever a swipe ends, an unlock happens or the coin total changes,
 * and currentLevel is the state they all share.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectManager : MonoBehaviour
{    
    public GameObject coinsLabel;
    public GameObject background;
    public GameObject levelLabel;
    public GameObject levelStatusLabel;
    public GameObject playButtonLabel;
    /// <summary>
    /// Cost to unlock level index n is (n - 1) * coinCostIncrease + startCoinCost, so with these
    /// defaults level 1 costs 5000 and level 2 costs 15000.
    /// </summary>
    public int startCoinCost = 5000;
    public int coinCostIncrease = 10000;

    /// <summary>
    /// Horizontal gap between neighbouring panels in local units, which is also how far the row
    /// scrolls for one level step.
    /// </summary>
    public int levelPanelOffset = 320;
    public Transform defaultPanel;
    public Transform canvas;
    public Texture2D[] textures;

    /// <summary>
    /// Index of the centred level, assigned only in MoveToLevel after its range check.
    /// </summary>
    private int currentLevel;
    public GameObject[] panels;

    // Use this for initialization
    private void Start()
    {
        coinValue = SSGameManager.instance.coins;
        coinsLabel.GetComponent<Text>().text = string.Format("{0:n0}", SSGameManager.instance.coins);
        SetUpLevels();

        //If the player has just come from a level, show an ad.
        if (SSLevelManager.instance.fromGameScreen)
        {
            AdsorbAds.ShowInterstitialAd();
        }
    }

    /// <summary>
    /// Coin total last written to coinsLabel; Update compares it with the live total to catch
    /// changes made outside this class.
    /// </summary>
    public int coinValue;

    public void Update()
    {
        // A changed balance can make the play-button text (Play, Unlock or Get Coins) stale, so
        // the same level is re-shown through MoveToLevel.
        if (coinValue != SSGameManager.instance.coins)
        {
            coinsLabel.GetComponent<Text>().text = string.Format("{0:n0}", SSGameManager.instance.coins);
            MoveToLevel(currentLevel);
            coinValue = SSGameManager.instance.coins;
        }

        if (Input.GetMouseButtonDown(0))
        {
            // The press point; every later frame of this drag is measured against it.
            lastMousePos = Input.mousePosition;
            mouseSwiping = true;
        }

        if (mouseSwiping)
        {
            for (int panelNo = 0; panelNo < panels.Length; ++panelNo)
            {
                // While dragging, each panel sits at its resting x minus the drag distance,
                // overriding any running tween. Example with offset 320, currentLevel 2, panel 3
                // and a 50 pixel drag left: 960 - 640 - 50 = 270.
                panels[panelNo].transform.localPosition = new Vector3(levelPanelOffset * panelNo - (currentLevel * levelPanelOffset) - (lastMousePos - Input.mousePosition).x, 135f);
            }
        }

        if (mouseSwiping)
        {
            // A drag of more than 100 pixels left moves to the next level; clearing mouseSwiping
            // stops direct positioning so the tween takes over and the rest of this drag is
            // ignored.
            if ((Input.mousePosition - lastMousePos).x < -100)
            {
                MoveToLevel(currentLevel + 1);
                mouseSwiping = false;
            }
        }

        if (mouseSwiping)
        {
            // The mirror case: more than 100 pixels right moves back one level.
            if ((Input.mousePosition - lastMousePos).x > 100)
            {
                MoveToLevel(currentLevel - 1);
                mouseSwiping = false;
            }
        }

        // Releasing before either threshold snaps the row back to the current level.
        if (Input.GetMouseButtonUp(0) && mouseSwiping)
        {
            mouseSwiping = false;
            MoveToLevel(currentLevel);
        }
    }

    public void MoveToLevel(int levelNumber)
    {
        // Requests past the first or last level re-centre the current level instead of moving.
        if (levelNumber >= SSGameManager.instance.numberOfLevels || levelNumber < 0)
        {
            MoveToLevel(currentLevel);
            return;
        }

        levelLabel.GetComponent<Text>().text = "Level " + (levelNumber+1).ToString();

        for (int panelNo = 0; panelNo < panels.Length; ++panelNo)
        {
            // Cancelling first keeps an earlier tween from fighting the new one when moves come
            // quickly.
            LeanTween.cancel(panels[panelNo]);
            // Panel p targets x = (p - levelNumber) * offset, so the chosen panel lands at 0, and
            // the move takes 0.3 seconds.
            LeanTween.moveLocal(panels[panelNo], new Vector3(-(levelNumber * levelPanelOffset) + levelPanelOffset * panelNo, 135f), 0.3f);
        }

        // The chosen panel's second child must hold a child named PanelBackground with an Image;
        // its sprite is copied onto the screen background.
        SetAverageColour(panels[levelNumber].transform.GetChild(1).FindChild("PanelBackground").GetComponent<Image>().sprite);


        currentLevel = levelNumber;
        if (SSGameManager.instance.getLevelUnlocked(currentLevel))
        {
            // A saved score of 0 is treated as never played.
            if (SSGameManager.instance.getLevelScore(currentLevel) == 0)
            {
                levelStatusLabel.GetComponent<Text>().text = "NEW Level";
            }
            else
            {
                levelStatusLabel.GetComponent<Text>().text = "Best score: " + SSGameManager.instance.getLevelScore(currentLevel).ToString();
            }
            playButtonLabel.GetComponent<Text>().text = "Play";
        }
        else
        {
            int coinCost = (currentLevel - 1) * coinCostIncrease + startCoinCost;
            levelStatusLabel.GetComponent<Text>().text = "Unlock for\n" + string.Format("{0:n0}", coinCost) + " coins";
            // Get Coins appears only when the cost exceeds the balance, so an exact balance allows
            // unlocking.
            if (coinCost > SSGameManager.instance.coins)
            {
                playButtonLabel.GetComponent<Text>().text = "Get Coins";
            }
            else
            {
                playButtonLabel.GetComponent<Text>().text = "Unlock";
            }
        }


    }

    public void SetUpLevels()
    {
        for (int panelNo = 0; panelNo < panels.Length; ++panelNo)
        {
            // Panels start laid out as if level 1 were centred; the MoveToLevel call below then
            // tweens them to the saved level.
            panels[panelNo].transform.localPosition = new Vector3((levelPanelOffset * panelNo) - levelPanelOffset, 135f);

            // The third child (index 2) is shown on locked panels and hidden on unlocked ones.
            if(SSGameManager.instance.getLevelUnlocked(panelNo))
            {
                panels[panelNo].transform.GetChild(2).gameObject.SetActive(false);
            }
            else
            {
                panels[panelNo].transform.GetChild(2).gameObject.SetActive(true);
            }

        }

        // This call also fills in every label for the opening level.
        MoveToLevel(SSGameManager.instance.getMaxLevel());
    }

    public void SetAverageColour(Sprite texture)
    {
        background.GetComponent<Image>().sprite = texture;
    }

    public void MenuClicked()
    {
        Application.LoadLevel(0);
    }

    public void saveImageClicked()
    {
    }

    public Vector3 lastMousePos;
    public bool mouseSwiping;

    public void PlayClicked()
    {
        // Unlocked levels load at once; otherwise the same cost formula as MoveToLevel decides
        // between buying and fetching coins.
        if (SSGameManager.instance.getLevelUnlocked(currentLevel))
        {
            SSLevelManager.instance.loadLevel(currentLevel);
        }
        else
        {
            int coinCost = (currentLevel - 1) * coinCostIncrease + startCoinCost;
            if (coinCost > SSGameManager.instance.coins)
            {
                //Need to get more coins.
                if (SSAdsManager.instance.helperReady)
                {
                    AdsorbAds.ShowHelperAd();
                }
                else if (SSAdsManager.instance.neutralReady)
                {
                    AdsorbAds.ShowNeutralAd();
                }
                else
                {
                    AdsorbAds.ReportAchievement("offer_wall");
                }
            }
            else
            {
                // After unlocking, the lock overlay is hidden and the labels are redrawn straight
                // away rather than waiting for Update.
                SSGameManager.instance.unlockLevel(currentLevel, coinCost);
                panels[currentLevel].transform.GetChild(2).gameObject.SetActive(false);
                coinsLabel.GetComponent<Text>().text = string.Format("{0:n0}", SSGameManager.instance.coins);
                MoveToLevel(currentLevel);
            }
            
        }
    }
}
