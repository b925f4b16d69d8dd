using UnityEngine;

/// <summary>
/// Offers the packs in turn: only the available pack's button is lit, and the pack itself pops up
/// when asked; each pack that pops up makes the next one the available pack.
/// </summary>
public class OfferPackManager : MonoBehaviour
{
    private const string offerPackIndex = "OfferPackIndex";

    public static OfferPackManager Instance;

    [Header("Offer Packs")]
    public OfferPack[] offerPacks;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Lights the button of the available pack; with showPack, the pack also pops up.
    /// </summary>
    public void showAvailabeOfferPack(bool showPack)
    {
        int index = PlayerPrefs.GetInt(offerPackIndex, 0) % offerPacks.Length;
        for (int i = 0; i < offerPacks.Length; i++)
        {
            offerPacks[i].button.SetActive(false);
        }
        offerPacks[index].enableOfferButton();
        if (showPack)
        {
            PlayerPrefs.SetInt(offerPackIndex, index + 1);
            offerPacks[index].showOfferPack();
        }
    }

    /// <summary>
    /// Closes the pack that is showing, if any; closing lights the next available pack.
    /// </summary>
    public void closeOfferPack()
    {
        for (int i = 0; i < offerPacks.Length; i++)
        {
            if (offerPacks[i].gameObject.activeSelf)
            {
                offerPacks[i].closePack();
            }
        }
    }
}
