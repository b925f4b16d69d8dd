using System;

/// <summary>Ids of one native interstitial placement of the ad network.</summary>
[Serializable]
public class AD_Item
{
    public string[] ADID;
    public string OPENID;
}

/// <summary>The native interstitial placements that SDKManager sets up.</summary>
[Serializable]
public class AD_Data
{
    public AD_Item[] m_Data = new AD_Item[0];
}
