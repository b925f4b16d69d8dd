/*
 * Tracks a combo streak. Each doComboOn lights one more counter image, adds 2 s to the drain time,
 * grants a random multiple of the coins and restarts the draining circle. If the circle empties
 * before the next hit, its completion callback resets the count, the images and the drain time.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Combo : MonoBehaviour
{
    [Header("Manager")]
    public UiMAnager uiManager;
    [Header("Other Variables")]
    private int comboCounter;
    public float comboTimer;
    private float drainTime;
    public int comboCoins;
    private bool isOpened;
    [Header("UI Stuff")]
    public Image animateCircle;
    public Image[] comboCounterImages;
    void Start()
    {
        drainTime = comboTimer;
    }

    public void doComboOn(int coins)
    {

        // Killing the running tween stops its OnComplete reset from firing in the middle of a
        // streak.
        animateCircle.DOKill();

        // Once every image is lit, the counter and drain time stop growing.
        if (comboCounter < comboCounterImages.Length)
        {
            comboCounterImages[comboCounter].enabled = true;
            comboCounter++;
            drainTime = drainTime + 2f;
        }
        // The upper bound of the int Random.Range is exclusive. With comboCounter 3 and coins 10,
        // the factor is 0, 1 or 2, giving 0, 10 or 20.
        int coinsFactor = Random.Range(0, comboCounter);
        comboCoins += (coinsFactor * coins);
        animateCircleOfCombo();
        ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = (coinsFactor * coins);
    }

    void animateCircleOfCombo()
    {
        animateCircle.fillAmount = 1f;
        animateCircle.DOFillAmount(0, drainTime).OnComplete(() =>
        {
            drainTime = comboTimer;
            comboCounter = 0;
            isOpened = false;
            for (int i = 0; i < comboCounterImages.Length; i++)
            {
                comboCounterImages[i].enabled = false;
            }
        });
    }

    public int getComboCoins()
    {
        return comboCoins;
    }
    // Update is called once per frame
    void Update()
    {
    }
}
