/// <summary>
/// Ad kinds of the ad network's show request (SDKManager.AdShowRequest_Unity takes the number):
/// 2 the interstitial, 3 the full-screen video.
/// </summary>
public enum ShowAdvertisingCode : ushort
{
    _CHAPING = 2,
    _SHIPIN = 3,
}

/// <summary>Interstitial variants that SDKManager can show.</summary>
public enum ADType
{
    NORMAL_1,
    NORMAL_2,
    NATIVE_1,
    NATIVE_2,
    NATIVE_MUL,
}

/// <summary>
/// The ad network a build uses: AD shows its ads; the unset value 0 hides them (plain quit).
/// </summary>
public enum SDKType
{
    AD = 1,
}

/// <summary>Event codes passed to the ad network when the rewarded video is set up.</summary>
public static class EventTypeCode
{
    public const string _eventCodeIndex2 = "2";
    public const string _eventCodeIndex10 = "10";
}
