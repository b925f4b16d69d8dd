using System;
using UnityEngine;
using System.Collections.Generic;
public class RemoteValues : MonoBehaviour
{
	private static RemoteValues _instance;
	private bool is_initialized = false;
	Dictionary<string, object> defaults;//default val
	public static RemoteValues Instance{
		get {
			// A component made with new is null to the engine's check, so the reference itself is
			// tested; else each access would make a new one.
			if (ReferenceEquals (_instance, null)) {
				_instance = new RemoteValues();
			}
			return _instance;
		}

	}
	public void iniliaze(){
		// Filled only once, because Dictionary.Add throws on a key that is already present.
		if (!is_initialized) {
			defaults = new Dictionary<string,object> ();
			defaults.Add ("AdDelay", 120);
			defaults.Add ("StoveBoostPrice", 25);
			defaults.Add ("StoveInstantBoostPrice", 27);
			defaults.Add ("CustomerBoostPrice", 30);
			defaults.Add ("DoubleCoinsBoostPrice", 35);
			defaults.Add ("GemOnRewardedVideo", 1);
			defaults.Add ("ShowGemRewardedVideoOption", true);
			is_initialized = true;
		}
	}
	public int getRemoteValue(string key){
		iniliaze ();
		return defaults.ContainsKey (key) ? Convert.ToInt32 (defaults [key]) : 0;
	}
	private static  void log(string msg){
		Debug.Log ("RemoteConfig::" + msg);
	}
	private static DateTime Time1ForAds;
	public static bool EnableRemoteAdDelay=false;
	public static void setTime1ForAds(){
		// UTC keeps later interval checks unaffected by local time zone or daylight saving
		// changes.
		Time1ForAds = DateTime.UtcNow;
	}
}
