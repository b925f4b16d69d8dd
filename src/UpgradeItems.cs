using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the items on the upgrade screen. Each item reads its bought tiers from PlayerPrefs in
/// updateStatusOfUpgrade (price, unlock, what it changes from and to) and applies the next tier in
/// upgradeClickedItem; UpgradeItemsManager charges newPrice, the price after any offer.
/// </summary>
public abstract class UpgradeItems : MonoBehaviour
{
    [Header("Managers")]
    public UpgradeItemsManager upgradeItemsManager;

    [Header("GameObjects")]
    public GameObject priceInfo;
    public Image finishUpgradeImage;
    public Text coinsInfoText;

    [Header("Sprites")]
    public Sprite boxImage;
    public Sprite[] upgradeImages;
    public Sprite[] quantityImage = new Sprite[0];
    public Sprite[] advantageImage = new Sprite[0];

    [Header("Variables")]
    /// <summary>The world (gpNumber) whose kitchen the item belongs to.</summary>
    public int tableNumber;
    public int unlockLevelNumber;
    public int unlockedNumber;
    public int priceOfUpgrade;
    public float priceFactor = 1f;
    public int effectFactor;
    public int advantageFrom;
    public int advantageTo;
    public int quantityFrom;
    public int quantityTo;
    public bool isUnlocked;
    public bool isUpgradedComplete;

    /// <summary>Price after a special offer's factor, e.g. 600 with factor 0.5 gives 300.</summary>
    public int newPrice
    {
        get { return (int)(priceOfUpgrade * priceFactor); }
    }

    public abstract void updateStatusOfUpgrade();

    public abstract void upgradeClickedItem();
}
