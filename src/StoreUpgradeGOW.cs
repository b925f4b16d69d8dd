/*
 * Countdown label for a timed store discount on an upgrade. StartTimer sets the end time from Unix
 * milliseconds. Update redraws the label each frame and, once time is up, sets the parent
 * UpgradeItems priceFactor back to 1 and destroys this object.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class StoreUpgradeGOW : MonoBehaviour
{
	public Text _newPriceValue;
	public Text LeftTimeLabel;
	private DateTime OfferFinishedTime;

	public void StartTimer(long finishedTime)
	{
		// The end time is counted from the Unix epoch in UTC; for example, 86,400,000 gives
		// midnight on the second day.
		OfferFinishedTime = new DateTime (1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		OfferFinishedTime = OfferFinishedTime.AddMilliseconds ((double)finishedTime);

	}

	private float OfferTimeLeft;
	void Update()
	{
		DateTime notInSaleInParse = DateTime.UtcNow;

		TimeSpan t = OfferFinishedTime.Subtract (notInSaleInParse);
		// Counted in whole seconds. StartTimer must run before the first Update, or the default
		// end time is already past and the object is destroyed.
		OfferTimeLeft = t.Days*86400 + t.Hours*3600 + t.Minutes*60 + t.Seconds;

		if (OfferTimeLeft > 0) {
			LeftTimeLabel.text = getDigitalFormattedTime ((long)OfferTimeLeft);
			OfferTimeLeft -= Time.deltaTime;
		} else {
            GetComponentInParent<UpgradeItems>().priceFactor = 1;
			Destroy (this.gameObject);
		}
	}



	/// <summary>
	/// Examples: 3725 gives "1:02:05", 125 gives "02:05", 9 gives "9" and 3600 gives "1:00:00".
	/// </summary>
	public string getDigitalFormattedTime(long remainingTime)
	{
		string time = "";

		int hours = 0;
		int minutes = 0;
		int seconds = 0;

		if (remainingTime >= 3600) {
			hours = (int)(Math.Floor(remainingTime / 3600f));
			remainingTime -= hours * 3600;
		}

		if (remainingTime >= 60) {
			minutes = (int)(Math.Floor(remainingTime / 60f));
			remainingTime -= minutes * 60;
		}

		if (remainingTime > 0) {
			seconds = (int)remainingTime;
		}

		if (hours > 0) {
			time += hours.ToString () + ":";
		}

		if (minutes > 0 || hours > 0) {
			if (minutes < 10)
				time += "0";

			time += minutes.ToString () + ":";
		}

		if (seconds >= 0 && minutes > 0 && hours == 0) {
			if (seconds < 10)
				time += "0";

			time += seconds.ToString ();
		}else if (seconds >= 0 && minutes == 0 && hours == 0) {
			time += seconds.ToString ();
		}
		else if (seconds >= 0) {
			if (seconds < 10)
				time += "0";

			time += seconds.ToString ();
		}
		
		return time;
	}
}
