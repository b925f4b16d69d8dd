/*
 * Opens a world only when the player holds enough keys. On success it shows the loading panel with
 * the child matching the button's gpNumber. A coroutine then fills the progress image step by step
 * and finally activates just the chosen world object. With too few keys, the main menu is asked to
 * explain how many keys are needed. unlockWorld is a separate one-time reward guarded by a
 * PlayerPrefs flag.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActiveNewWorld : MonoBehaviour
{
   public MainMenuUI mainMenuUI;
    public GameObject[] worlds;

    public void loadWorld(GameObject worldButton)
    {
        // The NewWorld component on the pressed button supplies the key cost, the loading-panel
        // index and the world index.
        if (ItemsEconomy.instance.GET_KEYS >= worldButton.GetComponent<NewWorld>().needKeys)
        {
            mainMenuUI.loading.SetActive(true);

            int _gpNumber = worldButton.GetComponent<NewWorld>().gpNumber;

            int childCount = mainMenuUI.loading.transform.childCount;
            // The loop stops at childCount - 1, so the panel's last child is never toggled and
            // keeps its current state.
            for (int i = 0; i < childCount - 1; i++)
            {
                if (_gpNumber == i)
                {
                    mainMenuUI.loading.transform.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    mainMenuUI.loading.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
            StartCoroutine(loadSelectedWorld(worldButton.GetComponent<NewWorld>().worldNumber));
        }
        else
        {
            mainMenuUI.ShowWhyWorldCantOpen(worldButton.GetComponent<NewWorld>().needKeys);
        }
    }

    IEnumerator loadSelectedWorld(int worldNumber)
    {
        // Adds 0.1 every 0.5 s until the fill reaches 1, which takes about ten steps, roughly five
        // seconds.
        float counter = 0;
        do
        {
            counter += 0.1f;
            mainMenuUI.fillLoadingImage.fillAmount = counter;
            yield return new WaitForSeconds(0.5f);
        } while (counter < 1);

        // Only the entry whose index equals worldNumber stays active; an index outside the array
        // leaves every world disabled.
        for (int i = 0; i < worlds.Length; i++)
        {
            if (worldNumber == i)
            {
                worlds[i].SetActive(true);
            }
            else
            {
                worlds[i].SetActive(false);
            }
        }

        mainMenuUI.loading.SetActive(false);
        mainMenuUI.fillLoadingImage.fillAmount = 0f;
        SoundManager._instance.sparckleSound(1);
    }

    public void unlockWorld()
    {
        // A missing key reads as 0, so the reward below is given only on the first call and
        // skipped after the flag is set to 1.
        if (PlayerPrefs.GetInt(GameConstants.unlockNewWorld, 0) == 0)
        {
            PlayerPrefs.SetInt(GameConstants.unlockNewWorld, 1);
            ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = 5;
        }
    }
}
