/*
 * Countdown for an offer from mGameOfWhales. StartTimer finds the offer by product ID, converts
 * its finishedTime from Unix milliseconds to UTC, and uses the Text on this object as the label.
 * When time is up, Update refreshes the MainMenuUI indicator if there is one, hides the cut line
 * and the panel, and sets the price multiplier back to 1.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class TimerOnGOW : MonoBehaviour
{
	public DateTime OfferFinishedTime;
	public string offerID;
    public bool isInApp = true;
	public GameObject CutLine;
	public GameObject NewPanel;
    public Boosts boost;

	public void StartTimer(string id)
	{
		offerID = id;
		// List.Find returns null when no offer matches, so the offer must exist before this is
		// called.
		long time = mGameOfWhales.Instance.GowOffers.Find (t => t.product == id).finishedTime;
		OfferFinishedTime = new DateTime (1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		OfferFinishedTime = OfferFinishedTime.AddMilliseconds ((double)time);
		LeftTimeLabel = GetComponent <Text>();
	}

	private float OfferTimeLeft;
	private Text LeftTimeLabel;
	void Update()
	{
		DateTime notInSaleInParse = DateTime.UtcNow;

		TimeSpan t = OfferFinishedTime.Subtract (notInSaleInParse);
		// Whole seconds; the expiry branch below runs again on every later frame, because nothing
		// disables this component.
		OfferTimeLeft = t.Days*86400 + t.Hours*3600 + t.Minutes*60 + t.Seconds;

		if (OfferTimeLeft > 0) {
			LeftTimeLabel.text = getDigitalFormattedTime ((long)OfferTimeLeft);
			OfferTimeLeft -= Time.deltaTime;
		} else {
            // Returns null when no MainMenuUI is loaded, so the refresh is skipped.
            var uiManger = GameObject.FindObjectOfType<MainMenuUI>();
            if(uiManger!= null)
            {
                uiManger.SetUpIndicationGOW();
            }
            CutLine.SetActive (false);
            if(isInApp)
            {
                // For in-app offers, the SKU whose ID equals offerID has its countFactor reset;
                // other offers reset the boost's priceFactor.
                InAppPurchases.instance.SKUS.Find(t => t.ID == offerID).countFactor = 1;
            }
            else
            {
                boost.priceFactor = 1;
            }
			
			NewPanel.SetActive (false);
		}
	}



	/// <summary>
	/// Same format as the store timer: 59 gives "59" and 60 gives "01:00".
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
