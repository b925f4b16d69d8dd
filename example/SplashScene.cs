// Scene 0: the splash, and the objects kept across scenes.
using UnityEngine;

public static class SplashScene
{
    public static void Build()
    {
        Kit.Add<GoToGame>("GoToGame");
    }
}
