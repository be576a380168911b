/*
 * Runs the main menu. Awake registers the static instance, loads saved settings and shows the coin
 * balance. Start removes the reset button in store builds, shows a banner and counts launches
 * toward the rate panel. Button handlers play a tap sound, then start play, reset progress, open
 * the store popup, request a video, buy the unlock or open a URL.
 */
using UnityEngine;
using UnityEngine.UI; // Required when Using UI elements.

public class MainScreen : MonoBehaviour {

	public static MainScreen instance;

	public GameObject storeScreenPopupPrefab;
	public TextMesh totalCoinText;

	public GameObject resetButton;



	public int rateMeCount;
	public GameObject rateMePanel;
	private static bool isRateCheck;

	string moreGamesLinkANDROID = "market://search?q=pub:Example+Publisher";
	string moreGamesLinkIOS = "https://itunes.apple.com/us/";
	string rateMeLinkANDROID = "market://details?id=com.example.reelgame";
	string rateMeLinkIOS = "https://itunes.apple.com/us/";


	/// <summary>
	/// Awake runs before Start, so the settings are loaded before the handlers read them.
	/// </summary>
	void Awake () {
		instance = this;

		Game.LoadGameSettings();

		UpdateGUI();

		Camera.main.aspect = 3.0f/2.0f;
	}

	void Start() {
		if (Game.isReadyForAppStore == true)
		{
			Destroy(resetButton);
		}

		Debug.Log ("hackyhack: MainScreen.cs - awake function is called.");

		AdSettings.ShowBanner ();
		// The flag is static, so launches are counted once per app run, not on every reload of
		// this scene.
		if (!isRateCheck) {
			isRateCheck = true; 
			int count = PlayerPrefs.GetInt ("rateme",0); 
			count ++; 
			// With rateMeCount 5, the fifth run reaches 5, resets the count to 0 and shows the
			// panel.
			if (count >= rateMeCount) { 
				count = 0;
				ShowRateMePanel (); 
			} 
			PlayerPrefs.SetInt ("rateme", count);
		} 

	}

	internal void OnPlayButtonClicked(Themes _currentTheme, GameObject themeButton)
	{
		SoundFxManager.instance.buttonTapSound.Play();
		Game.currentTheme = _currentTheme;
		// The one-second delay lets the tap sound play. The theme goes into a static field so it
		// survives the scene load.
		Invoke("_PlayButtonClicked", 1f);
	}

	private void _PlayButtonClicked() {
		Application.LoadLevel("Game Play");
	}

	private void ResetButtonClicked() {
		SoundFxManager.instance.buttonTapSound.Play();


		Game.Reset();
		Application.LoadLevel(Application.loadedLevel);
	}

	internal void UpdateGUI()
	{
		totalCoinText.text = Game.noOfCoinsLeft.ToString ();
	}

	private void ShowAdsButtonClicked () {
		SoundFxManager.instance.buttonTapSound.Play();
		MyChartboost.ShowRewardedVideo();
	}

	void OnBuyButtonClicked() {
		// Returns early while a store popup already exists, so only one is open at a time.
		if(StoreScreen.instance) {
			return;
		}

		SoundFxManager.instance.buttonTapSound.Play();
		Instantiate(storeScreenPopupPrefab, Vector3.zero, Quaternion.identity);
	}

	void onWatchVideoRewardedClicked() {

		SoundFxManager.instance.buttonTapSound.Play();
		Debug.Log ("show reward video");
		MyChartboost.ShowRewardedVideo();
	}

	void UnlockAllThemeButtonClicked() {
		SoundFxManager.instance.buttonTapSound.Play();
		
		InAppController.instance.PurchaseProduct(InAppController.unlockAllThemeIdentifier);
	}

	void OnMoreGamesButtonClick() {
		SoundFxManager.instance.buttonTapSound.Play();
		
		Application.OpenURL (moreGamesLinkANDROID);
	}
	void ShowRateMePanel() {
		SoundFxManager.instance.buttonTapSound.Play();

		rateMePanel.SetActive (true);
	}

	public void OnRateMeButtonClick() {
		SoundFxManager.instance.buttonTapSound.Play();
		// This makes the count negative. From 0 with rateMeCount 5 it becomes -5, so ten more runs
		// are needed before the panel shows again.
		PlayerPrefs.SetInt ("rateme", PlayerPrefs.GetInt ("rateme", 0) - rateMeCount);
		Application.OpenURL (rateMeLinkANDROID);
	}
}
