// Scene 0: the splash, and the objects kept across scenes.
using UnityEngine;

public static class SplashScene
{
    /// <summary>
    /// Every object here is created at the root, with no parent.
    /// </summary>
    public static void Build()
    {
        Kit.Add<GoToGame>("GoToGame");
        Kit.Fill(Kit.Add<ItemsEconomy>("ItemsEconomy"));
        Kit.Fill(Kit.Add<ProductsGame>("ProductsGame"));
        Kit.Fill(Kit.Add<achievementManager>("achievementManager"));
        SoundManager sound = Kit.Add<SoundManager>("SoundManager");
        // Fill only gives placeholders to the elements an array already has, and turns a null
        // array into an empty one, so the music array is sized first to get six blank clips.
        sound.gamePlayMusic = new AudioClip[6];
        Kit.Fill(sound);
        Kit.Add<SDKManager>("SDKManager").m_SDKType = SDKType.AD;
        Kit.Add<mGameOfWhales>("mGameOfWhales");
        Kit.Add<InAppPurchases>("InAppPurchases");
    }
}
