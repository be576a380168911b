/*
 * Keeps game-wide state in static fields and persists it with PlayerPrefs. LoadGameSettings reads
 * the coin balance and the all-themes flag, falling back to the fields' current values.
 * SaveGameSettings writes both back and sets a per-theme unlock key for each threshold the balance
 * reaches. Reset wipes every saved key, restores the defaults and saves them.
 */
using UnityEngine;

public class Game : MonoBehaviour {
	public static bool isReadyForAppStore = true;

	public static int noOfCoinsLeft = 5000;
	public static Themes currentTheme = Themes.Theme_1;
	public static GameState currentGameState = GameState.none;
	public static int isAllThemeUnlocked = 0;

	/// <summary>
	/// SaveGameSettings compares entries 1 to 7 with the balance for themes 2 to 8. For example,
	/// 120000 coins unlocks themes 2 and 3 but not 4.
	/// </summary>
	public static int[] coinToUnlock = { 4000, 50000, 100000, 500000, 1000000, 5000000, 10000000, 50000000 };

	internal static void Reset()
	{
		// Clears every stored key, including the "rateme" launch counter and all theme unlock
		// keys.
		PlayerPrefs.DeleteAll();

		noOfCoinsLeft = 5000;
		isAllThemeUnlocked = 0;

		SaveGameSettings();
	}

	internal static void SaveGameSettings()
	{
		PlayerPrefs.SetInt("Coins Left" , noOfCoinsLeft);
		PlayerPrefs.SetInt("Is All Theme Unlocked", isAllThemeUnlocked);
		
		// Unlock keys are only ever set to 1 here, so a theme stays unlocked after the balance
		// falls below its threshold until Reset runs.
		PlayerPrefs.SetInt("Is Theme Unlocked 1", 1);
		if(noOfCoinsLeft >= coinToUnlock[1]){
			PlayerPrefs.SetInt("Is Theme Unlocked 2", 1);
		}
		if(noOfCoinsLeft >= coinToUnlock[2]){
			PlayerPrefs.SetInt("Is Theme Unlocked 3", 1);
		}
		if(noOfCoinsLeft >= coinToUnlock[3]){
			PlayerPrefs.SetInt("Is Theme Unlocked 4", 1);
		}
		if(noOfCoinsLeft >= coinToUnlock[4]){
			PlayerPrefs.SetInt("Is Theme Unlocked 5", 1);
		}
		if(noOfCoinsLeft >= coinToUnlock[5]){
			PlayerPrefs.SetInt("Is Theme Unlocked 6", 1);
		}
		if(noOfCoinsLeft >= coinToUnlock[6]){
			PlayerPrefs.SetInt("Is Theme Unlocked 7", 1);
		}
		if(noOfCoinsLeft >= coinToUnlock[7]){
			PlayerPrefs.SetInt("Is Theme Unlocked 8", 1);
		}
		print(isAllThemeUnlocked);
	}

	internal static void LoadGameSettings()
	{
		// The default is the field's value, so a first run keeps 5000 coins.
		noOfCoinsLeft = PlayerPrefs.GetInt("Coins Left", noOfCoinsLeft);
		isAllThemeUnlocked = PlayerPrefs.GetInt("Is All Theme Unlocked", isAllThemeUnlocked);
		PlayerPrefs.SetInt("Is Theme Unlocked 1", 1);

		print(isAllThemeUnlocked);
	}


}
