/*
 * The settings menu keeps player options in PlayerPrefs integer keys, writing defaults on first
 * run, and mirrors them into UI toggles and popup lists. Awake sets the key names and pushes
 * stored values to the widgets, then attaches iOS and Android store handlers and loads both
 * stores. The UI callbacks write each change back and save it at once. The store handlers set
 * "IsAdsDisabled" to 1 when a remove-ads purchase succeeds. On Android, billing setup, product
 * retrieval and the inventory check are chained through handlers that unsubscribe themselves after
 * their first call.
 */
using UnityEngine;

public class SettingsMenu : MonoBehaviour {

	//Toggles
	public UIToggle soundToggle;
	public UIToggle everyplayToggle;

	//Objects for Sound
	public AudioListener listener;

	//Controls
	public UILabel controlsLabel;
	public UILabel qualityLabel;
	public UILabel startQualityLabel;
	public UIPopupList controlsPopupList;
	public UIPopupList qualityPopupList;

	//Tweener Objects
	public TweenAlpha firstLaunchTweener;
	public CameraFilterPack_TV_ARCADE cameraFilter;

	/// <summary>
	/// Key names stay null until Awake assigns them, so any method that reads a preference depends
	/// on Awake having run.
	/// </summary>
	string firstLaunchPref;
	string soundPref; 
	string everyplayPref;
	string controlsPref;
	string qualityPref;

	void Awake () {
		//Prefs settings

		firstLaunchPref = "IsFirstLaunch";
		soundPref = "SoundVolume";
		everyplayPref = "IsEveryplayEnabled";
		controlsPref = "IsSwipesEnabled";
		qualityPref = "IsHighQuality";

		//If there's no prefs - this is the first launch
		if (PlayerPrefs.GetInt(firstLaunchPref) == 0) {

			// GetInt returns 0 for a missing key, so setting this flag to 1 means the defaults
			// (sound on, Everyplay off, swipes, low quality) are written only once.
			PlayerPrefs.SetInt(firstLaunchPref, 1);
			PlayerPrefs.SetInt(soundPref, 1);
			PlayerPrefs.SetInt(everyplayPref, 0);
			PlayerPrefs.SetInt(controlsPref, 1);
			PlayerPrefs.SetInt(qualityPref, 0);
		}

		// CheckToggles must run first: ToggleSound and ToggleEveryplay read the toggles and save
		// them, so calling them earlier would overwrite the stored values with the toggles'
		// initial state.
		CheckToggles ();
		ToggleSound ();
		ToggleEveryplay ();

		// The handlers are attached before loadStore is called, so they are in place when the
		// store reports back.
		IOSInAppPurchaseManager.instance.OnStoreKitInitComplete += OnStoreKitInitComplete;

		//When the purchase is complete
		IOSInAppPurchaseManager.instance.OnTransactionComplete += OnTransactionComplete;

		IOSInAppPurchaseManager.instance.loadStore();

		//Products
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct("remove_ads");

		AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;

		AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;

		SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore();

	}

	void Start () {
	
		//Check for screen resolution
		//if there's no need for using multitouch - limit the resolution to improve the gameplay
		if (Screen.currentResolution.width > 1280) {
			// For example, a 1920-wide screen is switched to 1280x720 full screen, whatever its
			// aspect ratio.
			Screen.SetResolution (1280, 720, true);
			Debug.Log ("Resolution lowered");
		}

		//If first time - show the message
		if (PlayerPrefs.GetInt ("WasFirstMessageShowedUp") == 0) {
			firstLaunchTweener.gameObject.SetActive(true);
			firstLaunchTweener.PlayForward();

			// Setting the flag right after starting the tween means the message appears only on
			// the first launch.
			PlayerPrefs.SetInt ("WasFirstMessageShowedUp", 1);
		}

		//Check if the player was connected to GP
		if (PlayerPrefs.GetInt("WasConnectedToGP") == 1) {
			// A reconnect starts only if the player was connected before and the connection is
			// unconfigured or disconnected. Any other state is left alone.
			if ((GooglePlayConnection.state == GPConnectionState.STATE_UNCONFIGURED) ||
			    (GooglePlayConnection.state == GPConnectionState.STATE_DISCONNECTED)) {
				StartCoroutine(GPconnector.instance.ConncetButtonPress());
			}
		}

	}

	//Toggle Sound
	public void ToggleSound () {

		//twissle the sound of the sound listener
		AudioListener.volume = soundToggle.value ? 1 : 0;

		//Save the preference of twissling
		PlayerPrefs.SetInt (soundPref, soundToggle.value ? 1 : 0);
		// Save writes the preference to disk right away instead of waiting for the application to
		// quit.
		PlayerPrefs.Save ();

	}

	//Toggle Everyplay
	public void ToggleEveryplay () {

		//Save the preference of twissling
		PlayerPrefs.SetInt (everyplayPref, everyplayToggle.value ? 1 : 0);
		PlayerPrefs.Save ();

	}

	//At the first launch - check prefs
	public void CheckToggles () {

		// Any nonzero stored value counts as on.
		if (PlayerPrefs.GetInt(soundPref) == 0) {
			soundToggle.value = false;
		} else {
			soundToggle.value = true;
		}

		if (PlayerPrefs.GetInt(everyplayPref) == 0) {
			everyplayToggle.value = false;
		} else {
			everyplayToggle.value = true;
		}

		// Stored 0 maps to BUTTONS and any other value maps to SWIPES. QualityChanged uses the
		// same split for LOW and HIGH.
		if (PlayerPrefs.GetInt(controlsPref) == 0) {
			controlsPopupList.value = "BUTTONS";
		} else {
			controlsPopupList.value = "SWIPES";
		}

		if (PlayerPrefs.GetInt(qualityPref) == 0) {
			qualityPopupList.value = "LOW";
		} else {
			qualityPopupList.value = "HIGH";
		}

	}

	//Change the control type
	public void ControlsChanged() {

		// Reads the label text, not the popup value. Text other than the two names leaves the
		// preference unchanged.
		if (controlsLabel.text == "BUTTONS") {
			PlayerPrefs.SetInt(controlsPref, 0);
			PlayerPrefs.Save();
		} else if (controlsLabel.text == "SWIPES") {
			PlayerPrefs.SetInt(controlsPref, 1);
			PlayerPrefs.Save();
		}

	}

	public void StartQualityChanged () {

		// QualityChanged reads qualityLabel, so this copy makes a change on the start label affect
		// the next QualityChanged call.
		qualityLabel.text = startQualityLabel.text;

	}

	//Change the quality level
	//0 - LOW, 1 - HIGH
	public void QualityChanged() {

		if (qualityLabel.text == "LOW") {
			PlayerPrefs.SetInt(qualityPref, 0);
			PlayerPrefs.Save();
			// The camera filter is switched only here, so the saved setting takes effect only when
			// this callback runs.
			cameraFilter.enabled = false;
			Debug.Log("Graphics quality set to LOW");
		} else if (qualityLabel.text == "HIGH") {
			PlayerPrefs.SetInt(qualityPref, 1);
			PlayerPrefs.Save();
			cameraFilter.enabled = true;
			Debug.Log("Graphics quality set to HIGH");
		}
		
	}

	//LEADERBOARDS BUTTON
	public void ShowLeaderboardsUI () {

		// The connection coroutine is started without waiting for it, and the Game Center and
		// Google Play views are both requested on every call.
		if ((GooglePlayConnection.state == GPConnectionState.STATE_UNCONFIGURED) ||
		    (GooglePlayConnection.state == GPConnectionState.STATE_DISCONNECTED)) {
			StartCoroutine(GPconnector.instance.ConncetButtonPress());
		}

		GameCenterManager.ShowLeaderboards();
		SA_Singleton<GooglePlayManager>.instance.ShowLeaderBoardsUI();

	}

	//ACHIEVEMENTS BUTTON
	public void ShowAchievmentsUI () {

		if ((GooglePlayConnection.state == GPConnectionState.STATE_UNCONFIGURED) ||
		    (GooglePlayConnection.state == GPConnectionState.STATE_DISCONNECTED)) {
			StartCoroutine(GPconnector.instance.ConncetButtonPress());
		}
		GameCenterManager.ShowAchievements();
		SA_Singleton<GooglePlayManager>.instance.ShowAchievementsUI();

	}

	//BUY REMOVE_ADS
	public void RemoveAds () {

		// iOS buys only once the store is loaded, while the Android purchase is requested every
		// time.
		if (IOSInAppPurchaseManager.instance.IsStoreLoaded) {
			IOSInAppPurchaseManager.instance.buyProduct("Remove_ads");
		}

		SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase("remove_ads");

	}

	//RESTORE REMOVE_ADS
	public void RestoreAds () {

		if (IOSInAppPurchaseManager.instance.IsStoreLoaded) {
			IOSInAppPurchaseManager.instance.restorePurchases();
		}

	}

	void OnStoreKitInitComplete(ISN_Result result) {

		// Unsubscribing makes this handler run once per Awake.
		IOSInAppPurchaseManager.instance.OnStoreKitInitComplete -= OnStoreKitInitComplete;

		if (result.IsSucceeded) {
			Debug.Log("Inited successfully, Avaliable products cound: " + IOSInAppPurchaseManager.instance.products.Count);
		} else {
			Debug.Log("StoreKit Init Failed.  Error code: " + result.error.code + "\n" + "Error description:" + result.error.description);
		}

	}

	void OnTransactionComplete (IOSStoreKitResponse obj) {

		// Transactions for any other product id are ignored.
		if (obj.productIdentifier == "Remove_ads") {
			Debug.Log("Ads purchased");
			PlayerPrefs.SetInt("IsAdsDisabled", 1);
			PlayerPrefs.Save();
		}

	}

	static void OnProductPurchased (BillingResult result) {

		// The failure message appears both for unsuccessful results and for successful purchases
		// of any other SKU.
		if (result.isSuccess && result.purchase.SKU == "remove_ads") {
			Debug.Log("Ads purchased");
			PlayerPrefs.SetInt("IsAdsDisabled", 1);
			PlayerPrefs.Save();
		} else {
			AndroidMessage.Create ("Product Purchase Failed", result.response.ToString() + " " + result.message);
		}

		Debug.Log ("Purchased Responce: " + result.response.ToString() + " " + result.message);

	}

	static void OnBillingConnected (BillingResult result) {

		// Setup is handled once. On success, product details are requested and the retrieval
		// handler checks the inventory.
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;

		if(result.isSuccess) {
			SA_Singleton<AndroidInAppPurchaseManager>.instance.retrieveProducDetails();
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetriveProductsFinised;
		}

		Debug.Log ("Connection Responce: " + result.response.ToString() + " " + result.message);

	}

	static void OnRetriveProductsFinised (BillingResult result) {

		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetriveProductsFinised;

		if (result.isSuccess) {

			Debug.Log("Success, Billing init complete inventory contains: " +  SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.purchases.Count + " products");

			// An already-owned product sets the ads flag without a new purchase.
			if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased("remove_ads")) {
				Debug.Log("Ads purchased");
				PlayerPrefs.SetInt("IsAdsDisabled", 1);
				PlayerPrefs.Save();
			}

		} else {
			Debug.Log("Connection Responce, " + result.response.ToString() + " " + result.message);
		}

		Debug.Log ("Connection Responce: " + result.response.ToString() + " " + result.message);

	}
}
