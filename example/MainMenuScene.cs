// The "Main Menu" scene's objects as the editor would wire them, woken and started as the engine does.
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScene
{
	public readonly SoundFxManager sound = new GameObject("Sound Fx Manager").AddComponent<SoundFxManager>();
	public readonly InAppController inApp = new GameObject("In App Controller").AddComponent<InAppController>();
	public readonly MainScreen main = new GameObject("Main Screen").AddComponent<MainScreen>();
	public readonly MainMenuPopup popup = new GameObject("Main Menu Popup").AddComponent<MainMenuPopup>();
	public readonly GameObject popupPanel = new GameObject("Popup Panel");

	public MainMenuScene()
	{
		sound.buttonTapSound = new GameObject("Button Tap Sound").AddComponent<AudioSource>();
		main.totalCoinText = new GameObject("Total Coin Text").AddComponent<TextMesh>();
		main.resetButton = new GameObject("Reset Button");
		main.rateMePanel = new GameObject("Rate Me Panel");
		main.rateMePanel.SetActive(false);
		main.rateMeCount = 3;
		main.storeScreenPopupPrefab = new GameObject("Store Screen");
		main.storeScreenPopupPrefab.AddComponent<StoreScreen>();
		popup.gameObject.SetActive(false);
		popupPanel.transform.SetParent(popup.transform);
		popup.textPopup = popupPanel.AddComponent<Text>();
	}

	// Awake on every active scene object, then Start on every one.
	public void Launch()
	{
		foreach (string message in new[] { "Awake", "Start" })
			foreach (Component component in new Component[] { sound, inApp, main })
				component.gameObject.SendMessage(message);
	}
}
