using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Energy: one unit comes back every secondsPerEnergy up to maxEnergy, while the menu is open
/// (counted down in Update) and while it is not (the time of leaving is saved in PlayerPrefs and
/// the time away is counted on the next calculateEnergy). A full refill can be bought with gems.
/// </summary>
public class EnergyHandler : MonoBehaviour
{
    private const string energySavedTime = "EnergySavedTime";
    private const string energyTimeLeft = "EnergyTimeLeft";

    [Header("Managers")]
    public MainMenuUI mainMenuUI;
    public Shop shop;

    [Header("GameObjects")]
    // 0 is the buy-energy dialogue; the others are energy messages it replaces when it opens.
    public GameObject[] energyDialogues;

    [Header("UI Elements")]
    public Animation energyBar;
    public Text energyText;
    public Text timerText;
    public Text priceText;

    [Header("Other Variables")]
    public int maxEnergy = 5;
    public int secondsPerEnergy = 600;
    public int priceOfRefill = 10;
    public float timeLeft;

    /// <summary>
    /// Adds the units earned since the values were saved; the part of an interval already waited
    /// carries over to the countdown.
    /// </summary>
    public void calculateEnergy()
    {
        timeLeft = PlayerPrefs.GetFloat(energyTimeLeft, secondsPerEnergy);
        string saved = PlayerPrefs.GetString(energySavedTime, "");
        if (saved != "")
        {
            timeLeft -= (float)(DateTime.Now - DateTime.FromBinary(Convert.ToInt64(saved))).TotalSeconds;
        }
        while (timeLeft <= 0 && ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME < maxEnergy)
        {
            ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME = 1;
            timeLeft += secondsPerEnergy;
        }
        if (ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME >= maxEnergy)
        {
            timeLeft = secondsPerEnergy;
        }
        saveEnergyValuesOnApllicationQuit();
        showEnergyOnScreen();
    }

    private void Update()
    {
        if (ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME >= maxEnergy)
        {
            timeLeft = secondsPerEnergy;
            return;
        }
        timeLeft -= Time.unscaledDeltaTime;
        if (timeLeft <= 0)
        {
            ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME = 1;
            timeLeft += secondsPerEnergy;
            showEnergy();
        }
        else
        {
            showEnergyOnScreen();
        }
    }

    /// <summary>
    /// Saves the time and the countdown, so calculateEnergy can count the time away.
    /// </summary>
    public void saveEnergyValuesOnApllicationQuit()
    {
        PlayerPrefs.SetString(energySavedTime, DateTime.Now.ToBinary().ToString());
        PlayerPrefs.SetFloat(energyTimeLeft, timeLeft);
    }

    public void showEnergy()
    {
        energyBar.Play();
        showEnergyOnScreen();
    }

    /// <summary>
    /// The count, and the countdown to the next unit as mm:ss ("Full" at the maximum).
    /// </summary>
    public void showEnergyOnScreen()
    {
        int energy = ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME;
        energyText.text = energy.ToString();
        if (energy >= maxEnergy)
        {
            timerText.text = "Full";
        }
        else
        {
            int seconds = (int)Math.Ceiling(timeLeft);
            timerText.text = string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
        }
    }

    public void clickOnBuyEnergyDialogue()
    {
        SoundManager._instance.buttonSound(1f);
        SoundManager._instance.popUpSound(1f);
        priceText.text = priceOfRefill.ToString();
        for (int i = 1; i < energyDialogues.Length; i++)
        {
            energyDialogues[i].SetActive(false);
        }
        energyDialogues[0].transform.parent.gameObject.SetActive(true);
        energyDialogues[0].SetActive(true);
        energyDialogues[0].transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            energyDialogues[0].transform.DOScale(Vector3.one, 0.2f);
        });
    }

    /// <summary>
    /// Fills the energy to the maximum for priceOfRefill gems; short of gems, the shop opens on
    /// its gems page instead. A full bar has nothing to buy.
    /// </summary>
    public void clickOnBuyEnergyButton()
    {
        SoundManager._instance.buttonSound(1f);
        closeEnergyDialogue(0);
        int missing = maxEnergy - ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME;
        if (missing <= 0)
        {
            return;
        }
        if (ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME >= priceOfRefill)
        {
            ItemsEconomy.instance.SUBTRACT_TOTAL_GEMS_OF_GAME(priceOfRefill);
            ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME = missing;
            SoundManager._instance.powerUpActiveSound(1f);
            mainMenuUI.showGems();
            showEnergy();
        }
        else
        {
            shop.transform.parent.gameObject.SetActive(true);
            shop.gameObject.SetActive(true);
            shop.clickOnEnableMode(1);
        }
    }

    public void closeEnergyDialogue(int number)
    {
        SoundManager._instance.popDownSound(1f);
        GameObject dialogue = energyDialogues[number];
        dialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            dialogue.transform.DOScale(Vector3.one, 0.2f).OnComplete(() =>
            {
                dialogue.transform.parent.gameObject.SetActive(false);
                dialogue.SetActive(false);
            });
        });
    }
}
