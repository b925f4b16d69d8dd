/*
 * Opens and closes one offer popup with a scale bounce. When it closes, it calls the manager's
 * showAvailabeOfferPack(false).
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class OfferPack : MonoBehaviour
{
    [Header("Managers")]
    public OfferPackManager offerPackManager;

    public GameObject button;

    [Header("Other Variables")]
    public int offerPackNumber;

    private void Start()
    {
    }

    public void enableOfferButton()
    {
        button.SetActive(true);
    }
    public void showOfferPack()
    {
        // The parent is activated too, because a child stays hidden while its parent is inactive.
        transform.parent.gameObject.SetActive(true);
        transform.gameObject.SetActive(true);
        SoundManager._instance.popUpSound(1f);
        transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            transform.DOScale(Vector3.one, 0.2f);
        });
    }

    public void clickOnCrossButton()
    {
        SoundManager._instance.buttonSound(1f);
        closePack();
    }
    public void closePack()
    {
        SoundManager._instance.popUpSound(1f);
        // Grows to 1.1, then shrinks to 0.3 before deactivating; showOfferPack tweens back through
        // 1.2 to 1, so the smaller scale does not carry over.
        transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.2f).OnComplete(() =>
        {
            transform.DOScale(new Vector3(0.3f, 0.3f, 0.3f), 0.2f).OnComplete(() =>
            {
                transform.parent.gameObject.SetActive(false);
                transform.gameObject.SetActive(false);
                offerPackManager.showAvailabeOfferPack(false);
            });
        });
    }
}
