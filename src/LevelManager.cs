using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// The level map: redraws the level buttons, follows the newest level reached, shows the coin and
/// gem bars, the target screen of a picked level (its goal, the boosts and the Play button), the
/// objective screen of bonus levels, and the energy-low, no-job and why-locked messages.
/// </summary>
public class LevelManager : MonoBehaviour
{
    [Header("Managers")]
    public MainMenuUI mainMenuUI;
    public BoostsManager _boostManager;

    [Header("Levels")]
    public Level[] levels;
    public GameObject[] scrolViews;

    [Header("GameObjects")]
    public GameObject targetScreen;
    public GameObject[] objectiveScreens;
    public GameObject energyLowDialogue;
    public GameObject noJobDialogue;
    public GameObject whyLockedDialogue;

    [Header("UI Elements")]
    public Animation coinsBar;
    public Animation gemsBar;
    public Text textForCoins;
    public Text textForGems;
    public Text levelNumberText;
    public Text targetText;
    public Text limitText;
    public Image targetIcon;
    public Image limitIcon;
    public Image sideTargetImage;
    public Sprite[] targetSprites;
    public Sprite[] limitSprites;
    public Sprite[] sideTargetSprites;
    public Text whyLockedText;
    public Text keysNeededText;

    [Header("Other Variables")]
    public int levelNumber;

    public void playAnimationsOfLevel()
    {
        showCoins();
        showGems();
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i].playAnimations();
        }
        // Replay from a level's end comes back here with the flag set and opens that level again.
        if (PlayerPrefs.GetInt(GameConstants.shouldTargetScreenOn, 0) == 1)
        {
            StartCoroutine(openReplayedLevel());
        }
    }

    /// <summary>
    /// Waits a frame, so the main menu has read the flag (it holds the offer pack back) before it is
    /// cleared.
    /// </summary>
    IEnumerator openReplayedLevel()
    {
        yield return null;
        PlayerPrefs.SetInt(GameConstants.shouldTargetScreenOn, 0);
        int replayed = PlayerPrefs.GetInt(GameConstants.levelNumber, 1);
        for (int i = 0; i < levels.Length; i++)
        {
            if (levels[i].levelNumber == replayed)
            {
                levels[i].selectLevel();
            }
        }
    }

    public void activeScrolView(int scrolViewNumber)
    {
        for (int i = 0; i < scrolViews.Length; i++)
        {
            scrolViews[i].SetActive(i == scrolViewNumber);
        }
    }

    /// <summary>
    /// The newest level reached becomes levelNumber, and the content of its scroll view (child 0)
    /// moves to the level's scroll value; older levels change nothing.
    /// </summary>
    public void changeScrollValue(Level level)
    {
        if (level.levelNumber < levelNumber)
        {
            return;
        }
        levelNumber = level.levelNumber;
        Transform content = scrolViews[level.scrolViewNumber].transform.GetChild(0);
        content.localPosition = new Vector3(content.localPosition.x, level.valueOfScroll, content.localPosition.z);
    }

    public void showCoins()
    {
        coinsBar.Play();
        textForCoins.text = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME.ToString();
        mainMenuUI.showCoins();
    }

    public void showGems()
    {
        gemsBar.Play();
        textForGems.text = ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME.ToString();
        mainMenuUI.showGems();
    }

    /// <summary>
    /// The picked level (loaded into ItemsEconomy): its number, its goal (coins, else dishes, else
    /// likes, as the game picks it), its limit (time, else customers) and its side target.
    /// </summary>
    public void showTargetScreen()
    {
        ItemsEconomy economy = ItemsEconomy.instance;
        levelNumberText.text = economy.levelNumber.ToString();
        if (economy.targetCoins > 0)
        {
            targetIcon.sprite = targetSprites[0];
            targetText.text = economy.targetCoins.ToString();
        }
        else if (economy.targetDishes > 0)
        {
            targetIcon.sprite = targetSprites[1];
            targetText.text = economy.targetDishes.ToString();
        }
        else
        {
            targetIcon.sprite = targetSprites[2];
            targetText.text = economy.targetThumbsUp.ToString();
        }
        if (economy.targetTime > 0)
        {
            limitIcon.sprite = limitSprites[0];
            limitText.text = economy.targetTime.ToString();
        }
        else
        {
            limitIcon.sprite = limitSprites[1];
            limitText.text = economy.totalCustomerOfLevel.ToString();
        }
        // Side target 0 means none; the others index sideTargetSprites.
        sideTargetImage.enabled = economy.sideTarget != 0;
        if (economy.sideTarget != 0)
        {
            sideTargetImage.sprite = sideTargetSprites[economy.sideTarget];
        }
        openDialogue(targetScreen);
    }

    public void hideTargetScreen()
    {
        targetScreen.SetActive(false);
    }

    /// <summary>
    /// Bonus levels: 1 is the objective screen of the table-1 bonus level, 2 that of the others.
    /// </summary>
    public void showObjectiveScreen(int number)
    {
        openDialogue(objectiveScreens[number - 1]);
    }

    /// <summary>
    /// The Play button of the target and objective screens: loads the picked level's scene.
    /// </summary>
    public void clickOnPlayButton()
    {
        SoundManager._instance.buttonSound(1f);
        mainMenuUI.loadScene();
    }

    public void showEnergyLowMsg()
    {
        openDialogue(energyLowDialogue);
    }

    public void showNoJobAvailableDialogue()
    {
        openDialogue(noJobDialogue);
    }

    /// <summary>
    /// A level (isLevel) or a world that needs more keys: the message and the keys held of those
    /// needed.
    /// </summary>
    public void ShowWhyLevelCantOpen(int keysNeeded, bool isLevel)
    {
        whyLockedText.text = isLevel ? "Collect more keys to open this level!" : "Collect more keys to open this world!";
        whyLockedText.GetComponent<LocalizedText>().updateText();
        keysNeededText.text = ItemsEconomy.instance.GET_KEYS + "/" + keysNeeded;
        openDialogue(whyLockedDialogue);
    }

    public void closeOfferPack()
    {
        mainMenuUI.closeOfferPack();
    }

    private void openDialogue(GameObject dialogue)
    {
        SoundManager._instance.popUpSound(1f);
        dialogue.transform.parent.gameObject.SetActive(true);
        dialogue.SetActive(true);
        dialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            dialogue.transform.DOScale(Vector3.one, 0.2f);
        });
    }
}
