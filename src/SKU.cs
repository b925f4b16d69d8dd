using System;

/// <summary>
/// An in-app product: its store id and what it gives. countFactor multiplies the amounts while a
/// special offer runs (1 otherwise).
/// </summary>
[Serializable]
public class SKU
{
    public string ID;
    public int Coins;
    public int Gems;
    public int BoostCount;
    public float countFactor = 1f;

    public SKU(string id, int coins, int gems, int boostCount)
    {
        ID = id;
        Coins = coins;
        Gems = gems;
        BoostCount = boostCount;
    }
}
