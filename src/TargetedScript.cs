/*
 * Shows progress toward the level goal. setTargetIconAndText records the total, chooses the goal
 * icon and an optional side-target sprite, and clears the bar and counter. addToTarget takes the
 * running total, fills the bar to amount/total, pulses the icon and writes the count. On bonus
 * levels a separate bonus text shows the count, and the regular texts are hidden.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TargetedScript : MonoBehaviour
{
    [Header("Managers")]
    public UiMAnager uiManager;
    [Header("UI Stuff")]
    public Text targetTotalText;
    public Text targetCurrentText;
    public Text bonus_TargetCurrentText;
    public Image targetedIcon;
    public Image sideTargetImage;
    public Sprite[] targetIconSprite;
    public Sprite[] sideTargetSprites;
    public Image fillBar;
    [Header("Variables")]
    public int iconNumberActive;
    public float totalTargetSet;
    public float difference;
    public int targetCurrent;

    void Start()
    {
        // The normal texts are hidden once here; setTargetIconAndText still writes the total text
        // even while it is hidden.
        if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
        {
            bonus_TargetCurrentText.gameObject.SetActive(true);
            targetCurrentText.gameObject.SetActive(false);
            targetTotalText.gameObject.SetActive(false);
        }
    }
    public void setTargetIconAndText(int iconNumber, int totalTarget, int sideTarget)
    {
        totalTargetSet = totalTarget;
        iconNumberActive = iconNumber;
        // 0 means there is no side target, so sideTargetSprites[0] is never shown. A value of 2
        // sends the tutorial ID "UseForSidetutprial2".
        if (sideTarget != 0)
        {
            Tutorial.instance.sendIDForTutorial("UseForSidetutprial" + sideTarget.ToString());
            sideTargetImage.sprite = sideTargetSprites[sideTarget];
            sideTargetImage.enabled = true;
        }
        else
        {
            sideTargetImage.enabled = false;
        }
        // Works as a direct lookup; an iconNumber outside the array leaves the previous sprite in
        // place.
        for (int i = 0; i < targetIconSprite.Length; i++)
        {
            if (i == iconNumber)
            {
                targetedIcon.sprite = targetIconSprite[i];
            }
        }
        fillBar.fillAmount = 0;
        targetTotalText.text = "/" + totalTarget.ToString();

        if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
        {
            bonus_TargetCurrentText.text = "0";
        }
        else
        {
            targetCurrentText.text = "0";
        }
       
    }

    public void addToTarget(int amount)
    {
        // totalTargetSet is a float, so 15 of 20 gives 0.75; fillAmount is clamped to 1 when the
        // amount is over the total.
        difference = amount / totalTargetSet;
        fillBar.DOFillAmount(difference, 0.2f);
        targetedIcon.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.1f).OnComplete(() => {
            targetedIcon.transform.DOScale(Vector3.one, 0.1f);
        });
        // Stored as given: callers pass the cumulative count, not an increment.
        targetCurrent = amount;


        if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
        {
            bonus_TargetCurrentText.text = targetCurrent.ToString();
        }
        else
        {
            targetCurrentText.text = targetCurrent.ToString();
        }



    }
}
