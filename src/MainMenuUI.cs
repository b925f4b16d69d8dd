/*
 * Drives the main menu. On Start it loads saved special offers, lights the call-to-action
 * indicators for offers that are still running, restores the sound and music toggles from
 * PlayerPrefs, recalculates energy and shows the coin and gem totals. Button handlers open and
 * close dialogues with DOTween scale pops and slide the settings buttons out and back. Other
 * handlers flip the audio prefs and load the gameplay scene picked by ItemsEconomy.gpNumber while
 * a progress bar fills. Energy work goes to EnergyHandler: it is saved on destroy and on pause,
 * and recalculated on resume.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System.Collections;
using System;

public class MainMenuUI : MonoBehaviour {
	[Header("Managers")]
	public MainMenu mainMenu;
	public EnergyHandler energyHandler;
	public GameSubscriptionHandler subscriptionHandler;
	public OfferPackManager offerPackManager;
	public GameObject mainMenuScreen;
	public GameObject levelSelectionScreen;
	public GameObject loading;


	[Header ("GameObjects")]
	public GameObject settingsButtons;
	public GameObject exitDialogue;
	public GameObject[] buttonsPosition;
	public GameObject settingDialogue;
	public GameObject consentDialogue;
	public GameObject gamecenterDialogue;
	public GameObject achievementsParentDialogue;
	public GameObject statsDialogue;
	public GameObject achievementDialogue;


	[Header ("UI Elements")]
	public Image fillLoadingImage;
	public Image sound;
	public Image music;
	public Image coinsForShowOnBar;
	public Image gemsForShowOnBar;
	public Text textForCoins;
	public Text textForGems;
	public Sprite[] soundImages;
	public Sprite[] musicImages;
	public GameObject[] soundOnOf;
	public GameObject[] musicOnOf;

	[Header("Other Variables")]
	public bool toggleSettings;
	/// <summary>
	/// Read by Update so Escape is ignored on the level screen. clickOnHomeButton clears it.
	/// </summary>
	public bool isOnLevelScreen;
	private bool isEscapPressed;
	/// <summary>
	/// Call-to-action indicators. They are always switched on or off together, never one at a time.
	/// </summary>
	public GameObject[] GOWCallToAction;
	public GameObject[] Objectsforchqange;

	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps the static offer event from calling
	/// into a disabled menu.
	/// </summary>
	public void OnEnable()
	{
		GameOfWhales.OnSpecialOfferAppeared += CallToActionIndication;
	}

	public void OnDisable()
	{
		GameOfWhales.OnSpecialOfferAppeared -= CallToActionIndication;
	}
	private void Start () 
	{
		string contents = mGameOfWhales.Instance.getStringFromFile(Application.persistentDataPath + "// SpecialOffers.txt");
		// Replaces the in-memory offer list only when the file read returned text; otherwise the
		// current list is kept.
		if(contents != "")
		{
		mGameOfWhales.Instance.GowOffers = JsonHelper.FromJson<SpecialOffer>(contents);
		}
		// Must run after the offers are loaded, because it reads GowOffers.
		SetUpIndicationGOW();
		// The default of 1 means sound is on when nothing is saved. Sprite index 0 is the on image
		// and index 1 the off image.
		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1)
			sound.sprite = soundImages [0];
		else
			sound.sprite = soundImages [1];

		if (PlayerPrefs.GetInt (GameConstants.musicStatus, 1) == 1)
			music.sprite = musicImages [0];
		else
			music.sprite = musicImages [1];
		// The on/off objects follow the chosen sprite: element 0 is visible when on and element 1
		// when off.
		soundOnOf [0].SetActive (sound.sprite == soundImages [0]); soundOnOf [1].SetActive (sound.sprite != soundImages [0]);
		musicOnOf [0].SetActive (music.sprite == musicImages [0]); musicOnOf [1].SetActive (music.sprite != musicImages [0]);
		energyHandler.calculateEnergy ();

		// The offer pack is shown, with false passed, only while the target-screen flag is still
		// at its default of 0.
		if (PlayerPrefs.GetInt (GameConstants.shouldTargetScreenOn, 0) == 0) // Bool is false
			offerPackManager.showAvailabeOfferPack (false);

		showCoins ();
		showGems ();

	}
	/// <summary>
	/// Hides every indicator first, because CallToActionIndication can only switch them on. Then
	/// each stored offer whose end time is still in the future gets a chance to light them again.
	/// </summary>
	public void SetUpIndicationGOW()
	{
		foreach (GameObject gs in GOWCallToAction) {
			gs.SetActive(false);
		}
		foreach (SpecialOffer item in mGameOfWhales.Instance.GowOffers)
		{
			// finishedTime is milliseconds since the Unix epoch. It is turned into a UTC DateTime
			// by adding it to the epoch, so 90000 becomes one and a half minutes past the epoch.
			long s = item.finishedTime;
            item.finishedAt=new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            item.finishedAt = item.finishedAt.AddMilliseconds(s);
			// Compare returns a negative value when the current time is earlier than the end time,
			// which means the offer is still running.
			if(System.DateTime.Compare(System.DateTime.UtcNow,item.finishedAt)<0)
			{
				CallToActionIndication(item);
			}
		}
	}
	/// <summary>
	/// Saving here covers a normal teardown. OnApplicationPause covers going to the background.
	/// </summary>
	private void OnDestroy()
	{
		saveEnergyValues ();
	}

	private void saveEnergyValues()
	{
		energyHandler.saveEnergyValuesOnApllicationQuit ();
	}
	public void showEnergy ()
	{
		energyHandler.showEnergy ();
	}

	public void showVIPDialogue ()
	{
		subscriptionHandler.clickOnSubscriptionButton ();
	}

	private void showEnergyOnScreen ()
	{ 
		energyHandler.showEnergyOnScreen ();
	}

	public void clickOnPrivacyButton ()
	{
		SoundManager._instance.buttonSound (1);
		consentDialogue.SetActive (true);
	}

	public void clickOnBuyEnergyDialogue ()
	{
        // Shows an interstitial ad before the energy purchase dialogue opens.
        FindObjectOfType<SDKManager>().ShowAdvertising(ShowAdvertisingCode._CHAPING, "2", "点击能量弹出广告");  // Interstitial ad
		energyHandler.clickOnBuyEnergyDialogue ();
	}

	public void loadScene ()
	{
		loading.SetActive (true);
		// Only children 0 to childCount-2 are visited, so the last child keeps whatever state it
		// had. With five children and gpNumber 2, child 2 is shown, children 0, 1 and 3 are
		// hidden, and child 4 is untouched.
		int childcount=loading.transform.childCount;
		int gpnumber=ItemsEconomy.instance.gpNumber;
		for (int i = 0; i < childcount-1; i++) 
		{
			if(gpnumber==i)
			loading.transform.GetChild(i).gameObject.SetActive(true);
			else
			loading.transform.GetChild(i).gameObject.SetActive(false);
		}
		Debug.Log("bigBannerIscalledOnloading");
		// Kills every running tween before the scene is replaced, so no tween keeps driving
		// objects from this menu.
		DOTween.Clear(true);
		// gpNumber 5, 4 and 3 each choose their own scene. Any other value loads "GamePlay" and is
		// the only branch that also starts the repeating banner.
		if(ItemsEconomy.instance.gpNumber==5)
		StartCoroutine(loadAsync("GamePlay ThaiLand"));
		else if(ItemsEconomy.instance.gpNumber==4)
		StartCoroutine(loadAsync("GamePlay Dubai"));
		else if(ItemsEconomy.instance.gpNumber==3)
		StartCoroutine(loadAsync("GamePlay Little Inida"));
		else
		{
		StartCoroutine(loadAsync("GamePlay"));
		FindObjectOfType<SDKManager>().RepeatShowBan();  // Banner Ad
		FindObjectOfType<SDKManager>().IsShowBanner=true;
		}
	}

	/// <summary>
	/// Loads the scene in the background and copies the operation's 0 to 1 progress into the
	/// loading bar once per frame. The banner is shown once loading reports done.
	/// </summary>
	IEnumerator loadAsync(string levelName)
	{
		AsyncOperation operation = Application.LoadLevelAsync(levelName);

		while(!operation.isDone) 
		{
			// Yielding a plain value just resumes the coroutine on the next frame.
			yield return (operation.isDone);
			fillLoadingImage.fillAmount =  (operation.progress);
		}
		FindObjectOfType<SDKManager>().showBan();  // Banner Ad
		Debug.Log("load done");
	}

	public void clickOnBuyEnergyButton ()
	{
		energyHandler.clickOnBuyEnergyButton ();
	}

	public void closeEnergyDialogue (int number)
	{
		energyHandler.closeEnergyDialogue (number);
	}

	public void clickOnGetFreeCoins()
	{
		// Marks this screen as the requester, so RewardedVideoComplete only pays out for videos
		// started here.
		GameConstants.checkForWatchVideo = "MainMenucheck";
		SoundManager._instance.buttonSound (1);
		FindObjectOfType<SDKManager>().AdShowRequest_Unity(SDKManager.AdType.Rewarded_Video, 10, "");
	}

	public void RewardedVideoComplete()
	{
		if (GameConstants.checkForWatchVideo == "MainMenucheck") 
		{
		// Passes 10 to the coin total property, then refreshes the bar and plays the coin sound.
		ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 10;
		showCoins ();
		SoundManager._instance.coinsAddSound (1);
		}
	}

	public void clickOnPlayOn ()
	{
		// Clears the Escape flag so a later Escape press is recorded again.
		isEscapPressed = false;
		clickOnCrossOfDialogues (exitDialogue);
	}

	public void clickOnSettingsButton()
	{
		FindObjectOfType<SDKManager>().ShowAdvertising(ShowAdvertisingCode._CHAPING, "2", "点击设置弹出广告");
		SoundManager._instance.buttonSound (1);
		if (toggleSettings == false) 
		{
			toggleSettings = true;
			SoundManager._instance.popUpSound (1);
			// buttonsPosition needs at least as many entries as settingsButtons has children. Each
			// child slides to the slot with the same index over 0.3 seconds.
			for (int i = 0; i < settingsButtons.transform.childCount; i++) 
			{
				settingsButtons.transform.GetChild(i).gameObject.SetActive(true);
				settingsButtons.transform.GetChild(i).DOMove(buttonsPosition[i].transform.position, 0.3f);
			}
		} 
		else 
		{
			moveButtonsBack ();
		}
	}

	/// <summary>
	/// Slides every settings button back onto its parent's position. Active ones are switched off
	/// after 0.3 seconds, so they vanish only once the slide ends.
	/// </summary>
	private void moveButtonsBack ()
	{
		SoundManager._instance.buttonSound (1);
		SoundManager._instance.popDownSound (1);
		toggleSettings = false;
		for (int i = 0; i < settingsButtons.transform.childCount; i++) 
		{
			settingsButtons.transform.GetChild(i).DOMove(settingsButtons.transform.position, 0.3f);
			if(settingsButtons.transform.GetChild(i).gameObject.activeSelf)
				StartCoroutine (doOffObjects (settingsButtons.transform.GetChild(i).gameObject));
		}
	}

	public void clickOnToggleSound ()
	{
		// Flips the saved sound flag and swaps the on/off objects. The sound sprite set in Start
		// is not changed here.
		if (PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1)
		{
			soundOnOf [1].SetActive (true);
			soundOnOf [0].SetActive (false);
			PlayerPrefs.SetInt (GameConstants.soundStatus, 0);
		}
		else
		{
			soundOnOf [0].SetActive (true);
			soundOnOf [1].SetActive (false);
			PlayerPrefs.SetInt (GameConstants.soundStatus, 1);
		}
	}

	public void clickOnToggleMusic ()
	{
		// Does the same for music, and also stops or restarts playback through SoundManager.
		if (PlayerPrefs.GetInt (GameConstants.musicStatus, 1) == 1) 
		{
			
			 musicOnOf [1].SetActive (true);
			musicOnOf [0].SetActive (false);
			PlayerPrefs.SetInt (GameConstants.musicStatus, 0);
			SoundManager._instance.stopMusic();
		}
		else
		{
			musicOnOf [0].SetActive (true);
			musicOnOf [1].SetActive (false);
			PlayerPrefs.SetInt (GameConstants.musicStatus, 1);
			SoundManager._instance.playMusic();
		}
	}

	public void clickOnAboutUsOrShop (GameObject dialogue)
	{
		FindObjectOfType<SDKManager>().ShowAdvertising(ShowAdvertisingCode._CHAPING, "2", "点击购物车弹出广告");
		SoundManager._instance.buttonSound (1);
		SoundManager._instance.popDownSound (1);
		// The parent is activated first, because the dialogue cannot appear while its parent is
		// inactive. The pop grows to 1.2 and settles back to 1 over 0.4 seconds.
		dialogue.transform.parent.gameObject.SetActive (true);
		dialogue.SetActive (true);
		dialogue.transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() => {dialogue.transform.DOScale(new Vector3(1, 1, 1), 0.2f);});

		// Collapses the settings buttons, so they are never left spread out behind the opened
		// dialogue.
		moveButtonsBack ();
	}

	/// <summary>
	/// Plays the same pop as opening. The parent and the dialogue are deactivated only after both
	/// 0.2 second tweens finish, about 0.4 seconds after the click.
	/// </summary>
	public void clickOnCrossOfDialogues (GameObject dialogue)
	{
		SoundManager._instance.buttonSound (1);
		SoundManager._instance.popUpSound (1);
		dialogue.transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() => {
			dialogue.transform.DOScale(new Vector3(1, 1, 1), 0.2f).OnComplete(() => {
				dialogue.transform.parent.gameObject.SetActive(false);
				dialogue.SetActive(false);
			});});
	}

	IEnumerator doOffObjects(GameObject button)
	{
		yield return new WaitForSeconds (0.3f);
		button.SetActive (false);
	}


	/// <summary>
	/// Goes back from level selection to the main menu. It switches to the main menu track and
	/// stops any sound effect still playing.
	/// </summary>
	public void clickOnHomeButton ()
	{
		FindObjectOfType<SDKManager>().ShowAdvertising(ShowAdvertisingCode._CHAPING, "2", "点击返回首页弹出广告");

		isOnLevelScreen = false;
		SoundManager._instance.changeTrack (SoundManager._instance.mainMenuMusic);
		SoundManager._instance.soundAudioSource.Stop();
		SoundManager._instance.buttonSound (1);
		mainMenuScreen.SetActive (true);
		levelSelectionScreen.SetActive (false);
	}

	public void clickOnQuitButton ()
	{
		SoundManager._instance.buttonSound (1);
		Application.Quit ();
	}

	/// <summary>
	/// Replays the bar's Animation and then writes the current coin total. showGems does the same
	/// for gems.
	/// </summary>
	public void showCoins ()
	{
		coinsForShowOnBar.GetComponent<Animation> ().Play ();
		textForCoins.text = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME.ToString ();
	}

	public void showGems ()
	{
		gemsForShowOnBar.GetComponent<Animation> ().Play ();
		textForGems.text = ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME.ToString ();
	}

	void Update ()
	{
		// Escape only raises isEscapPressed, and only when the flag is clear and the level screen
		// is not open. clickOnPlayOn clears it.
		if (Input.GetKey (KeyCode.Escape)) 
		{
			if (isEscapPressed == false && isOnLevelScreen == false) 
			{
				isEscapPressed = true;
			}
		}
	}


	void OnApplicationPause (bool pauseStatus)
	{
		if (pauseStatus) 
		{
			//this means game is now entered in background . so we can take the swith off time
			//we use this because we cant save it only with ondestroy because when we enter in background and our devices crash killed after that we start game then ondestroy wount be call so we cant get save off time in player pref.

			saveEnergyValues ();
			Debug.Log ("Application goes in Background");
		} 
		else
		{
			//this means game is resume from background, now we can get the off time
			Debug.Log ("Application comin in Front");
			// Recalculates energy from the time saved when the game went to the background.
			energyHandler.calculateEnergy();
		}
	}

	public void closeOfferPack ()
	{
		offerPackManager.closeOfferPack ();
	}

	// Achievements And Stats

	public void clickOnShowAchievments()
	{
		// The shared parent is scaled back to 1, because clickOnHideAchievments leaves it at zero.
		// It is then dimmed, and the achievements panel is shown while the stats panel is hidden.
		FindObjectOfType<SDKManager>().ShowAdvertising(ShowAdvertisingCode._CHAPING, "2", "点击成就弹出广告");
		SoundManager._instance.popUpSound (1);
		achievementsParentDialogue.SetActive (true);
		achievementsParentDialogue.transform.DOScale (Vector3.one, 0.1f);
		achievementsParentDialogue.GetComponent<Image> ().color = new Color (0, 0, 0, 0.75f);

		statsDialogue.SetActive (false);
		achievementDialogue.SetActive (true);
		DailyTaskManager._instance.OpenDailyChallenges();
		achievementDialogue.transform.DOScale (new Vector3 (1.1f, 1.1f, 1.1f), 0.25f).OnComplete (() => {
			achievementDialogue.transform.DOScale(Vector3.one, 0.25f);});

	}

	/// <summary>
	/// Same as clickOnShowAchievments, but shows the stats panel and hides the achievements panel
	/// inside the shared parent.
	/// </summary>
	public void clickOnShowPlayerProfile ()
	{
		FindObjectOfType<SDKManager>().ShowAdvertising(ShowAdvertisingCode._CHAPING, "2", "点击玩家资料弹出广告");
		SoundManager._instance.popUpSound (1);
		achievementsParentDialogue.SetActive (true);
		achievementsParentDialogue.GetComponent<Image>().color = new Color(0, 0, 0, 0.75f);
		achievementsParentDialogue.transform.DOScale (Vector3.one, 0.1f);

		achievementDialogue.SetActive (false);
		statsDialogue.SetActive (true);
		statsDialogue.transform.DOScale (new Vector3 (1.1f, 1.1f, 1.1f), 0.25f).OnComplete (() => {
			statsDialogue.transform.DOScale(Vector3.one, 0.25f);});

	}

	/// <summary>
	/// Pops the shared parent to 1.1, shrinks it to zero, and only then deactivates the parent and
	/// both panels.
	/// </summary>
	public void clickOnHideAchievments()
	{
		SoundManager._instance.popUpSound (1);
		achievementsParentDialogue.transform.DOScale (new Vector3 (1.1f, 1.1f, 1.1f), 0.25f).OnComplete (() => {
			achievementsParentDialogue.gameObject.transform.DOScale(Vector3.zero, 0.25f).OnComplete (() => {
				achievementsParentDialogue.SetActive(false);
				achievementDialogue.SetActive(false);
				statsDialogue.SetActive(false);
			});
		});
	}

	/// <summary>
	/// Variant that activates the parent's child 1 instead of the parent and does not set the dim
	/// colour.
	/// </summary>
	public void showAchievements()
	{
		SoundManager._instance.popUpSound (1);
		achievementsParentDialogue.transform.GetChild (1).gameObject.SetActive (true);
		achievementsParentDialogue.transform.DOScale (Vector3.one, 0.1f);

		statsDialogue.SetActive (false);
		achievementDialogue.SetActive (true);
		achievementDialogue.transform.DOScale (new Vector3 (1.1f, 1.1f, 1.1f), 0.25f).OnComplete (() => {
			achievementDialogue.transform.DOScale(Vector3.one, 0.25f);});
	}
		

	/// <summary>
	/// Shrinks the parent's child 1 to zero, then deactivates the parent and both panels.
	/// </summary>
	public void hideAchievements()
	{
		SoundManager._instance.popUpSound (1);
		achievementsParentDialogue.transform.GetChild(1).gameObject.transform.DOScale (new Vector3 (1.1f, 1.1f, 1.1f), 0.25f).OnComplete (() => {
			achievementsParentDialogue.transform.GetChild(1).gameObject.transform.DOScale(Vector3.zero, 0.25f).OnComplete (() => {
				achievementsParentDialogue.SetActive(false);
				achievementDialogue.SetActive(false);
				statsDialogue.SetActive(false);
			});
		});
	}

	public void clickOnShowLeaderBoadCoins()
	{
		SoundManager._instance.buttonSound (1);

	}
	public void btnChangeLanguage()
	{
		
		// Resets the language-selected flag to 0 before opening the language picker.
		PlayerPrefs.SetInt(GameConstants.isLanguageSelected, 0);
		LocalizationManager.instance.openLanguageDialogue();
	}
	public void SetLanguge(string filename)
	{
		LocalizationManager.instance.LoadLocalizedText(filename);
	}
	/// <summary>
	/// Switches on every indicator when the offer's product id contains any of the listed
	/// substrings. Other offers change nothing.
	/// </summary>
	public	void CallToActionIndication(SpecialOffer offer)
	{
		if(offer.product.Contains("com.galsatec.cooking.day.restaurant")||offer.product.Contains("NoBurnBoost")||offer.product.Contains("InstantCookBoost")||offer.product.Contains("NoAngryCustomerBoost")||offer.product.Contains("DoubleCoinsBoost"))
		{
		foreach (GameObject gs in GOWCallToAction) {
			gs.SetActive(true);
		}

		}
	}

	public void ShowWhyWorldCantOpen(int keysNeeded)
	{
		// Passes false as the second argument when forwarding the needed key count to the
		// LevelManager on the level selection screen.
		levelSelectionScreen.GetComponent<LevelManager> ().ShowWhyLevelCantOpen (keysNeeded, false);
	}
}
