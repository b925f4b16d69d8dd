/*
 * Controls the main menu screen and its switch to level selection. Start resets DOTween and checks
 * a one-shot PlayerPrefs flag to decide which screen to show. It also records the install date and
 * today's date. The play button and the currency/energy buttons hand off to LevelManager and
 * MainMenuUI.
 */
using System;
using System.Globalization;
using UnityEngine;
using DG.Tweening;


public class MainMenu : MonoBehaviour
{ 
    [Header("GameObjects")]
    public MainMenuUI maineMenuUI;
    public GameObject levelSelection;
    public Shop shop;
    DateTime AppLaunchDate;
    DateTime CurrentDate;
    [Header("Other Variables")]
    public bool isDataClear;

    private void Start()
    {
        // Kills existing tweens and reinitialises DOTween with larger tween and sequence
        // capacities.
        DOTween.Clear(true);
        DOTween.Init(true, true, LogBehaviour.Verbose).SetCapacity(10000, 5000);

        // When the flag is 1, the menu is skipped and level selection opens directly with its
        // animations.
        if (PlayerPrefs.GetInt(GameConstants.shouldLevelScreenActive,0) == 1)
        {
            levelSelection.SetActive(true);
            gameObject.SetActive(false);
            levelSelection.GetComponent<LevelManager>().playAnimationsOfLevel();
            SoundManager._instance.changeTrack(SoundManager._instance.levelSelectionMusic);


        }

        else
        {
            levelSelection.SetActive(false);
            gameObject.SetActive(true);
            SoundManager._instance.changeTrack(SoundManager._instance.mainMenuMusic);

        }
        // Reset after reading, so the flag applies to a single Start.
        PlayerPrefs.SetInt(GameConstants.shouldLevelScreenActive, 0);



        // The install day is stored once, on the first run, as MM/dd/yyyy in the invariant
        // culture. It is read back with en-US parsing, which uses the same order.
        if (PlayerPrefs.GetString(GameConstants.installDateDay, "").Equals(""))
        {
            PlayerPrefs.SetString(GameConstants.installDateDay, DateTime.Now.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
            AppLaunchDate = DateTime.Parse(DateTime.Now.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), new CultureInfo("en-US", true));
        }
        else
        {
            AppLaunchDate = DateTime.Parse(PlayerPrefs.GetString(GameConstants.installDateDay, ""), new CultureInfo("en-US", true));

        }

        // Formatting and parsing again drops the time, leaving today at midnight.
        CurrentDate = DateTime.Parse(DateTime.Now.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), new CultureInfo("en-US", true));

    }
    public void clickOnPlayButton()
    {
        maineMenuUI.isOnLevelScreen = true;
        SoundManager._instance.buttonSound(1f);
        levelSelection.SetActive(true);
        gameObject.SetActive(false);
        levelSelection.GetComponent<LevelManager>().playAnimationsOfLevel();
        SoundManager._instance.changeTrack(SoundManager._instance.levelSelectionMusic);
    }
    public void showCoins()
    {
        maineMenuUI.showCoins();

    }
    public void showGems()
    {
        maineMenuUI.showGems();
    }
    public void showEnergy()
    {
        maineMenuUI.showEnergy();
    }
}
