using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Purchasing;
using System.IO;
public class mGameOfWhales : MonoBehaviour {
	public bool isInitialized;
	private bool isOfferAvailable = false; //If any offers in activity stream are available 
	public List<SpecialOffer> GowOffers; // Local cache for SpecialOffers
	//	Singleton 
	private static mGameOfWhales _instance;
	// Start is called before the first frame update
	void Start() {
		// Only the instance that Instance resolves to survives; any other copy destroys its own
		// GameObject and leaves the kept instance and its cached offers alone.
		if (this != Instance) {
			Destroy(this.gameObject);
			return;
		}
		Instance.initialize ();
		
	}
	
	public static mGameOfWhales Instance
	{
		get
		{
			if (_instance == null)
			{
				// Found lazily in the scene, null if none exists. It is kept across scene loads so
				// subscriptions and the cached offers persist.
				_instance = FindObjectOfType<mGameOfWhales>();
				if (_instance && _instance.gameObject)
					DontDestroyOnLoad(_instance.gameObject);
			}
			
			return _instance;
		}
	}
	public void  initialize() {//initialize GOW
		// Every call clears the offer cache, but SDK setup runs only once.
		GowOffers = new List<SpecialOffer>();
		
		// Guard keeps the handlers from being subscribed twice, which would run each handler twice
		// per event.
		if (!isInitialized) {
			GameOfWhales.Init (GameOfWhales.GetCurrentStore ());//Gameofwhale plugin
			GameOfWhales.OnSpecialOfferAppeared += OnOfferAppeared; // When SO appears
			GameOfWhales.OnSpecialOfferedDisappeared += OnOfferDisappeared; // when SO disappears
			GameOfWhales.OnFutureSpecialOfferAppeared += OnFutureSpecialOfferAppeared; // When SO available in future
			GameOfWhales.OnPushDelivered += OnPushDelivered; // When SO notification is delivered
			isInitialized = true;
		}
	}
	
	private void OnPushDelivered(SpecialOffer offer, string campID, string title, string message)
	{
		GameOfWhales.PushReacted(campID);
	}
	
	public void OnOfferAppeared(SpecialOffer offer) { //called when SpecialOffer appears
		log ("OnOfferAppeared: with ID: "+offer.id+" CountFactor: "+offer.countFactor
		     +" PriceFactor: "+offer.priceFactor);
		isOfferAvailable = true;
		//Cache offers in GowOffers List
		GowOffers.Add (offer);
		// The whole list is rewritten each time, so the file holds every offer that appeared since
		// the last initialize.
		string prettyString = JsonHelper.ToJson (GowOffers, true);
		
		writeStringToFile (prettyString, Application.persistentDataPath + "/ SpecialOffers.txt");
	}
	
	public void OnOfferDisappeared(SpecialOffer offer) { //called when SpecialOffer disappears
		log ("OnOfferDisappeared: with ID: "+offer.id+" CountFactor: "+offer.countFactor
		     +" PriceFactor: "+offer.priceFactor);
		// The offer leaves GowOffers and the file; the flag stays set while others remain.
		GowOffers.RemoveAll (o => o.id == offer.id);
		isOfferAvailable = GowOffers.Count > 0;
		writeStringToFile (JsonHelper.ToJson (GowOffers, true), Application.persistentDataPath + "/ SpecialOffers.txt");
	}
	
	
	public void OnFutureSpecialOfferAppeared(SpecialOffer offer) { //called when next SpecialOffer appears
		log ("OnFutureSpecialOfferAppeared: with ID: "+offer.id+" CountFactor: "+offer.countFactor
		     +" PriceFactor: "+offer.priceFactor);
		isOfferAvailable = true;
	}
	public void writeStringToFile(string astring,string filePath ){ //write String to file in persistant data
		// Exceptions are discarded, so the caller cannot tell whether the file was written.
		try{
			File.WriteAllText (filePath, astring);
		}
		catch{
			
		}
	}
	public string getStringFromFile(string aFilePath){ //read String from file in persistant data
		// A missing file yields an empty string. Other read errors still throw.
		if (!doFileExist (aFilePath)) {
			return "";
		}
		return File.ReadAllText (aFilePath);
	}
	public bool doFileExist(string aFilePath){ //check if file exist in persistant data
		if (File.Exists (aFilePath) == true) {
			return true;
		} else {
			return false;
		}
	}
	//Purchase logging for GOW dashboard
	public void logPurchase(PurchaseEventArgs e) {
		log ("GameOfWhales Logging");
		GameOfWhales.InAppPurchased(
			e.purchasedProduct.definition.id,
			(float)e.purchasedProduct.metadata.localizedPrice,
			e.purchasedProduct.metadata.isoCurrencyCode,
			e.purchasedProduct.transactionID,
			e.purchasedProduct.receipt
		);
	}
	
	void log(string msg){
		Debug.Log ("GameOfWhales: "+msg );
	}
	
	public bool areSpecialOffersAvailable() { //check for availablility
		Debug.Log("SpecialOffer Availability is :: "  + isOfferAvailable);
		return isOfferAvailable;
	}
	public SpecialOffer getOffer(string id){ // get speical offer wit ID
		return GameOfWhales.GetSpecialOffer(id);
	}
}
