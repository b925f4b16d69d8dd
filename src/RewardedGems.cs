/*
 * Offers gems for watching a rewarded video. Start reads the amount from remote values and shows
 * it as "+N". onClick records which offer is pending and asks the SDK manager for the ad.
 * RewardedVideoComplete then grants the gems, refreshes the menu display, plays a sound, hides the
 * offer and reports the conversion.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RewardedGems : MonoBehaviour
{
    int GemsOnRewardedVideo;
    public Text _rewardText;
    public MainMenuUI _mainMenuUI;
    // Start is called before the first frame update
    void Start()
    {
        GemsOnRewardedVideo = RemoteValues.Instance.getRemoteValue("GemOnRewardedVideo");
        _rewardText.text = "+" + GemsOnRewardedVideo.ToString();
    }
    public void onClick()
    {
        GameConstants.checkForWatchVideo = "RewardedGems";
        FindObjectOfType<SDKManager>().AdShowRequest_Unity(SDKManager.AdType.Rewarded_Video, 10, "");
    }
    public void RewardedVideoComplete()
    {
        ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = GemsOnRewardedVideo;
        _mainMenuUI.showGems();
        SoundManager._instance.coinsAddSound(1f);
        // Hiding the offer after the grant keeps it from being claimed again until it is
        // reactivated.
        gameObject.SetActive(false);
        Dictionary<string, long> dic = new Dictionary<string, long>();
        dic.Add("gems", GemsOnRewardedVideo);
        dic.Add("RewardedVideo", -1);
        GameOfWhales.Converting(dic, "levelSelection");
    }

}
