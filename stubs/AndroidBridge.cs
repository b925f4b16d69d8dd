// Stand-in for the Android bridge (AndroidJavaClass, AndroidJavaObject) of the Android player.
// UnityPlayer.currentActivity plays the ad network's activity: UShowReward reports the rewarded
// video as watched by sending onAdClick with the id to the GameObject named SDKManager on a later
// frame; every call is recorded and the others return defaults ("" for a string, e.g. UChannel).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        // Every Call made on a Java object, in order: the method name and its arguments.
        public static List<(string method, object[] args)> calls = new List<(string method, object[] args)>();

        public string className;

        static AndroidJavaObject()
        {
            Engine.OnReset += () => calls.Clear();
        }

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            calls.Add((methodName, args));
            if (methodName == "UShowReward")
            {
                string id = args[0].ToString();
                Engine.Later(() =>
                {
                    GameObject target = GameObject.Find("SDKManager");
                    if (target == null) Debug.Log("SendMessage: object SDKManager not found!");
                    else target.SendMessage("onAdClick", id);
                });
            }
        }

        public T Call<T>(string methodName, params object[] args)
        {
            calls.Add((methodName, args));
            if (typeof(T) == typeof(string)) return (T)(object)"";
            return default(T);
        }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
                return (T)(object)new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
            return default(T);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
