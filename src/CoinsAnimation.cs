/*
 * Shows a coin reward pickup. giveCoins reveals it, plays the drop animation and re-arms it. The
 * first click after that hides the coins, turns on the particle burst and plays the add sound;
 * isClicked blocks further clicks until giveCoins runs again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CoinsAnimation : MonoBehaviour, IPointerClickHandler
{
    [Header("Managers")]

    [Header("GameObjects")]

    public GameObject coins;
    [Header("Animations")]
    public Animation coinAnimation;
    public Animation coinsAnimation;
    [Header("Other Variables")]
    public int customerReward;
    public int customerNumber;
    public float waitTime;
    public bool isTimeOutCustomer;
    public bool isClicked;
    [Header("Particles")]
    public ParticleSystem coinsParticles;

    void Start()
    {
    }
    public void giveCoins()
    {
        SoundManager._instance.coinsThroughSound(1f);
        coins.SetActive(true);
        gameObject.SetActive(true);
        coinAnimation.Play();
        // Re-armed here so the next click can collect this reward.
        isClicked = false;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!isClicked)
        {
            isClicked = true;
            animateCoins();
        }
    }

    public void animateCoins()
    {
        coins.SetActive(false);
        coinsParticles.gameObject.SetActive(true);
        SoundManager._instance.coinsAddSound(1f);
    }

    /// <summary>
    /// Plays the add sound every 0.1 s, taking 0.1 off a counter that starts at 1, so about ten
    /// plays; float rounding can change the count by one.
    /// </summary>
    IEnumerator runSoundOfCoins()
    {
        float counter = 1f;
        do
        {
            counter -= 0.1f;
            SoundManager._instance.coinsAddSound(1f);
            yield return new WaitForSeconds(0.1f);
        } while (counter > 0);
    }
}
