/*
 * Drives the gameplay pause, exit and energy dialogues, passes target, combo and timer updates to
 * TargetedScript, Combo and TimerOrCustomer, and loads scenes behind a progress bar. Each dialogue
 * opens with a 0.2 s grow to scale 1.2 and a 0.2 s shrink back to 1. Only when that finishes is
 * the game frozen, by setting Time.timeScale to 0 and pausing every DOTween tween. The continue,
 * exit and yes buttons restore time scale 1 before they animate anything. loadScene clears all
 * tweens, starts the asynchronous load and shows or closes the banner through SDKManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
public class UiMAnager : MonoBehaviour
{
    [Header("Managers")]
    public GameManager gameManager;
    [Header("GameObjects")]
    public GameObject pauseDialogue;
    public GameObject energyDialogue;
    public GameObject loading;
    [Header("Scripts")]
    public TargetedScript targetedScript;
    public TimerOrCustomer timerOrCustomer;
    public Combo combo;
    public Image fillLoadingImage;
    /// <summary>
    /// Set by the pause button and by Escape, and cleared only by clickOnContineuButton; while it
    /// is true, Update ignores Escape.
    /// </summary>
    private bool isPaused;

    public bool isGamePaused
    {
        get
        {
            return isPaused;
        }
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    public void clickOnPauseButton()
    {

        // Looks up the scene's SDKManager on every call and requests an ad before any pause state
        // changes, so the scene must contain an SDKManager.
        FindObjectOfType<SDKManager>().ShowAdvertising(ShowAdvertisingCode._SHIPIN, "1", "点击暂停播放全屏视频");

        isPaused = true;
        gameManager.gamePlayUI.SetActive(false);
        SoundManager._instance.buttonSound(1f);
        SoundManager._instance.popUpSound(1f);

        // The dialogue's parent panel is activated first, because a child stays hidden while its
        // parent is inactive.
        pauseDialogue.transform.parent.gameObject.SetActive(true);
        pauseDialogue.SetActive(true);
        pauseDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), .2f).OnComplete(() =>
        {
            pauseDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), .2f).OnComplete(() =>
            {
                // Freezing waits for the pop to finish, because scaled tweens would not advance at
                // time scale 0. After this, newly created tweens default to unscaled time, so
                // dialogue animations started while paused still play.
                Time.timeScale = 0;
                DOTween.defaultTimeScaleIndependent = true;
                DOTween.PauseAll();
            });
        });
    }

    /// <summary>
    /// Deactivates the dialogue as soon as the grow step ends; the shrink back to 1 still runs on
    /// the hidden object, so the next showPauseScreen starts from scale 1.
    /// </summary>
    public void hidePauseScreen()
    {
        pauseDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), .2f).OnComplete(() =>
        {
            pauseDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), .2f);
            pauseDialogue.SetActive(false);
        });
    }

    public void showPauseScreen()
    {
        pauseDialogue.SetActive(true);
        pauseDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), .2f).OnComplete(() =>
        {
            pauseDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), .2f);
        });
    }

    public void adComboCoins(int coins)
    {
        combo.doComboOn(coins);
    }
    public int getComboCoins()
    {
        return combo.getComboCoins();
    }

    /// <summary>
    /// Restores normal time before the closing pop so that the pop can play. After the pop it
    /// resumes the level clock, hides the dialogue, and resets and reactivates power-ups. The
    /// parent panel is left active when gameManager.isGameCompleted is true.
    /// </summary>
    public void clickOnContineuButton(GameObject dialogue)
    {
        gameManager.gamePlayUI.SetActive(true);
        SoundManager._instance.buttonSound(1f);
        SoundManager._instance.popDownSound(1f);
        isPaused = false;
        Time.timeScale = 1;
        DOTween.defaultTimeScaleIndependent = false;
        DOTween.PlayAll();
        dialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), .2f).OnComplete(() =>
        {
            dialogue.transform.DOScale(new Vector3(1f, 1f, 1f), .2f).OnComplete(() =>
            {
                if (!gameManager.isGameCompleted)
                {
                    dialogue.transform.parent.gameObject.SetActive(false);
                }
                timerOrCustomer.resumeClockTime();
                dialogue.SetActive(false);
                gameManager.powerUps.resetPositions();
                gameManager.powerUps.activeAnyPowerUpAvailable();
            });
        });
    }

    /// <summary>
    /// Unfreezes time so the closing pop can run, then checks the saved bunusLevelCheck value. A
    /// value of 0, which is also the default when the key was never saved, opens the energy
    /// dialogue and freezes the game again. Any other value goes straight to the main menu without
    /// the energy prompt.
    /// </summary>
    public void clickOnExitButton()
    {
        SoundManager._instance.buttonSound(1f);
        gameManager.gamePlayUI.SetActive(false);
        Time.timeScale = 1;
        DOTween.defaultTimeScaleIndependent = false;
        DOTween.PlayAll();
        pauseDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), .2f).OnComplete(() =>
        {
            pauseDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), .2f).OnComplete(() =>
            {
                pauseDialogue.SetActive(false);
                if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 0)
                {
                    energyDialogue.SetActive(true);
                    energyDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), .2f).OnComplete(() =>
                    {
                        energyDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), .2f).OnComplete(() =>
                        {
                            Time.timeScale = 0;
                            DOTween.defaultTimeScaleIndependent = true;
                            DOTween.PauseAll();
                        });
                    });
                }
                else
                {
                    loadScene(0);
                }

            });
        });
    }

    /// <summary>
    /// Charges one energy, unfreezes time and resets boosts, then loads the main menu. loadScene(0)
    /// clears every tween, so no closing animation is started here.
    /// </summary>
    public void clickOnYesEnergyButton()
    {
        SoundManager._instance.buttonSound(1f);
        SoundManager._instance.popDownSound(1f);
        ItemsEconomy.instance.SUBTRACT_TOTAL_ENERGY_OF_GAME(1);
        Time.timeScale = 1;
        DOTween.defaultTimeScaleIndependent = false;
        DOTween.PlayAll();
        gameManager.resetBoosts();
        loadScene(0);
    }

    public void setTargetIconAndTextForCustomerOrTime(int iconNumber , int totalTarget)
    {
        timerOrCustomer.setTargetIconAndText(iconNumber , totalTarget);
    }
    // Update is called once per frame
    void Update()
    {
        // Escape opens the energy dialogue rather than the pause dialogue. It does so only while
        // the level is not completed and not already paused, so repeated presses do not restart
        // the pop.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!gameManager.isGameCompleted)
            {
                if (!isPaused)
                {
                    isPaused = true;
                    gameManager.gamePlayUI.SetActive(false);
                    SoundManager._instance.buttonSound(1f);
                    SoundManager._instance.popUpSound(1f);

                    energyDialogue.transform.parent.gameObject.SetActive(true);
                    energyDialogue.SetActive(true);
                    energyDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), .2f).OnComplete(() =>
                    {
                        energyDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), .2f).OnComplete(() =>
                        {
                            Time.timeScale = 0;
                            DOTween.defaultTimeScaleIndependent = true;
                            DOTween.PauseAll();
                        });
                    });
                }
            }

        }
    }

    public void stopTimer()
    {
        timerOrCustomer.stopTime();
    }

    public void setTotalTarget(int currentTask, int targetTotal, int sideTarget)
    {
        targetedScript.setTargetIconAndText(currentTask, targetTotal, sideTarget);
    }
    public void descreaseCustomerCounter()
    {
        timerOrCustomer.subtractCustomer();

    }


    public void timeEndOfLevel()
    {
        if (gameManager != null)
        {
            gameManager.timeEndOfLevel();
        }
    }
    public void updateTargetedBar(int numberForUpdateBar)
    {
        targetedScript.addToTarget(numberForUpdateBar);
    }
    /// <summary>
    /// Shows the loading object and starts the small handheld activity indicator, then ends after
    /// one frame without loading anything.
    /// </summary>
    IEnumerator Load(int number)
    {
        loading.SetActive(true);
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
        Handheld.StartActivityIndicator();

        yield return new WaitForSeconds(0);

    }

    /// <summary>
    /// A value of 0 loads Main Menu and closes the banner if the SDKManager flag says one is shown.
    /// Any other value loads GamePlay and starts a repeating banner. DOTween.Clear(true) runs first
    /// in both cases, so no pending pop or OnComplete from this scene fires while the load is
    /// running.
    /// </summary>
    public void loadScene(int number)
    {
        loading.SetActive(true);
        DOTween.Clear(true);

        if (number == 0)
        {
            StartCoroutine(loadAsync("Main Menu"));
            if (FindObjectOfType<SDKManager>().IsShowBanner)
            {
                FindObjectOfType<SDKManager>().UCloseBanner();
                FindObjectOfType<SDKManager>().IsShowBanner = false;
            }
        }
        else
        {
            StartCoroutine(loadAsync("GamePlay"));
            FindObjectOfType<SDKManager>().showBan();
            FindObjectOfType<SDKManager>().RepeatShowBan();
            FindObjectOfType<SDKManager>().IsShowBanner = true;
        }
    }

    /// <summary>
    /// Polls the load once per frame and copies its progress into the loading image's fill amount.
    /// Yielding a bool has no special meaning to Unity, so each pass simply waits one frame.
    /// </summary>
    IEnumerator loadAsync(string levelName)
    {
        AsyncOperation operation = Application.LoadLevelAsync(levelName);
        while (!operation.isDone)
        {
            yield return operation.isDone;
            fillLoadingImage.fillAmount = operation.progress;
            Debug.Log("loading progress: " + operation.progress);
        }

        Debug.Log("load done");
    }

    /// <summary>
    /// The timer and customer changes below are handed straight to TimerOrCustomer, which owns the
    /// clock and the counter.
    /// </summary>
    public void addSecondsTime()
    {
        timerOrCustomer.addSecondsTime();
    }
    public void decreaseCustomer()
    {
        timerOrCustomer.decreaseCustomer();
    }
}
