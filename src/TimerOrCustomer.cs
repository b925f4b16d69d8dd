/*
 * Level limit counter for either seconds or customers. setTargetIconAndText stores the limit and
 * icon. Icon 0 starts a coroutine that counts down once per second and calls
 * uiManager.timeEndOfLevel at zero. Other icons count down through subtractCustomer. Bonus levels
 * show "--" instead of the number.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimerOrCustomer : MonoBehaviour
{
    [Header("Managers")]
    public UiMAnager uiManager;

    [Header("UI Stuff")]
    public Text textOfTask;
    public Image customerOfTimer;
    public Sprite[] customerOrTimerSprite;
    [Header("Variables")]
    public Coroutine timeCoroutine;
    public int iconNumberActive;
    public int totalToDecrease;
    public int timeToAdd;
    public bool isTimeRunning = false;
    public void setTargetIconAndText(int iconNumber, int totalTarget)
    {
        iconNumberActive = iconNumber;
        totalToDecrease = totalTarget;
        for (int i = 0; i < customerOrTimerSprite.Length; i++)
        {
            if (i == iconNumber)
            {
                customerOfTimer.sprite = customerOrTimerSprite[i];
            }
        }
        if (iconNumber == 0)
        {
            runClock();
        }

        if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
        {
            textOfTask.text = "--";
        }
        else
        {
            textOfTask.text = totalToDecrease.ToString();
        }
        
    }

    public void subtractCustomer()
    {
        // isTimeRunning stays true while the clock coroutine runs, so customer counts are ignored
        // on timed levels.
        if (!isTimeRunning)
        {
            totalToDecrease--;

            if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
            {
                textOfTask.text = "--";
            }
            else
            {
                textOfTask.text = totalToDecrease.ToString();
            }

            
        }
    }

    public void runClock()
    {
        // The old coroutine is stopped first, so two clocks never tick together.
        if (timeCoroutine != null)
        {
            StopCoroutine(timeCoroutine);
        }
        timeCoroutine = StartCoroutine(tikkingClock());
    }

    public void resumeClockTime()
    {
        // Restarts only while isTimeRunning is still true; stopTime clears it, so a clock halted
        // by stopTime is not resumed here.
        if (isTimeRunning)
        {
            runClock();
        }
    }

    public void stopTime()
    {
        if (isTimeRunning)
        {
            isTimeRunning = false;
            if (timeCoroutine != null)
            {
                StopCoroutine(timeCoroutine);
            }
        }
    }

    IEnumerator tikkingClock()
    {
        isTimeRunning = true;
        // The loop waits before the first decrement: 3 counts 2, 1, 0 over 3 s. A start of 0 still
        // ticks once, to -1.
        do
        {
            yield return new WaitForSeconds(1f);
            totalToDecrease -= 1;

            if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
            {
                textOfTask.text = "--";
            }
            else
            {
                textOfTask.text = totalToDecrease.ToString();
            }
        } while (totalToDecrease > 0);
        // Cleared before the end callback, so subtractCustomer counts again afterward.
        isTimeRunning = false;
        uiManager.timeEndOfLevel();
    }

    public void addSecondsTime()
    {
        // Stopping first resets the one-second wait. With 5 s left and timeToAdd 10, the count
        // goes to 15 and the next tick comes a full second later.
        stopTime();
        totalToDecrease += timeToAdd;
        runClock();
    }

    public void decreaseCustomer()
    {
        // Sets the count to 4 whatever it was before.
        totalToDecrease = 4;
    }
}
