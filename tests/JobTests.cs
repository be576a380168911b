/*
 * Checks the main menu scripts end to end through the example scene, reading results from captured
 * console output, stored preferences and static fields. xUnit builds a fresh instance per test,
 * and the constructor first wipes PlayerPrefs, resets Game's statics, the store instance and the
 * private rate-check flag, reloads the main menu level and captures the console. Because those
 * statics and the PlayerPrefs file are shared across tests, parallel runs are switched off. Most
 * tests launch the scene first, then tap a handler by message or call a callback directly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	readonly StringWriter log = new StringWriter();
	readonly MainMenuScene scene = new MainMenuScene();
	readonly MainScreen main;

	public JobTests()
	{
		PlayerPrefs.DeleteAll();
		Game.noOfCoinsLeft = 5000;
		Game.isAllThemeUnlocked = 0;
		StoreScreen.instance = null;
		// The flag is private and static, so reflection resets it; otherwise its value from an
		// earlier test's launch would carry into this one.
		typeof(MainScreen).GetField("isRateCheck", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		Application.LoadLevel("Main Menu");
		// The stub's Debug.Log writes through Console, so every log line lands in this writer for
		// the assertions to search.
		Console.SetOut(log);
		main = scene.main;
	}

	void Tap(string handler) => main.gameObject.SendMessage(handler);

	/// <summary>
	/// Gives -1 for a missing key, so -1 in an assertion means the key was never written.
	/// </summary>
	static int Pref(string key) => PlayerPrefs.GetInt(key, -1);

	[Fact]
	public void LaunchShowsCoinsAndBannerAndCountsTheLaunch()
	{
		scene.Launch();
		Assert.Equal("5000", main.totalCoinText.text);
		Assert.Equal(1.5f, Camera.main.aspect);
		Assert.False(main.resetButton);
		Assert.Contains("Ad: banner shown", log.ToString());
		Assert.Equal(1, Pref("rateme"));
		Assert.False(main.rateMePanel.activeSelf);
	}

	[Fact]
	public void ThirdLaunchOpensRateMePanelAndRestartsCounter()
	{
		// With rateMeCount set to 3 by the scene, a stored 2 makes this launch the third, which
		// shows the panel and restarts the count at 0.
		PlayerPrefs.SetInt("rateme", 2);
		scene.Launch();
		Assert.True(main.rateMePanel.activeSelf);
		Assert.Equal(0, Pref("rateme"));
	}

	[Fact]
	public void PlayLoadsGamePlayOneSecondAfterTapSound()
	{
		scene.Launch();
		var clock = Stopwatch.StartNew();
		main.OnPlayButtonClicked(Themes.Theme_3, null);
		// The stub's Invoke sleeps before loading, so the call returns only after the delay; 0.95
		// leaves slack for timer rounding.
		Assert.True(clock.Elapsed.TotalSeconds >= 0.95);
		Assert.Equal(Themes.Theme_3, Game.currentTheme);
		Assert.Equal("Game Play", Application.loadedLevelName);
		Assert.Contains("plays Button Tap Sound", log.ToString());
	}

	[Fact]
	public void BuyOpensOneStoreAndIgnoresSecondTap()
	{
		scene.Launch();
		Tap("OnBuyButtonClicked");
		var store = StoreScreen.instance;
		// The store is a clone, not the prefab, because Instantiate sends Awake to the clone,
		// which publishes itself.
		Assert.NotSame(main.storeScreenPopupPrefab, store.gameObject);
		Tap("OnBuyButtonClicked");
		// A second tap must not open another clone, or the instance would change.
		Assert.Same(store, StoreScreen.instance);
	}

	[Fact]
	public void BothVideoButtonsShowRewardedVideo()
	{
		scene.Launch();
		Tap("ShowAdsButtonClicked");
		Tap("onWatchVideoRewardedClicked");
		// Two shown videos split the log into three pieces.
		Assert.Equal(3, log.ToString().Split("Ad: rewarded video shown").Length);
	}

	[Fact]
	public void UnlockAllIsRefusedByBilling()
	{
		scene.Launch();
		Tap("UnlockAllThemeButtonClicked");
		Assert.Contains("purchase failed with error: billing unavailable for " + InAppController.unlockAllThemeIdentifier, log.ToString());
		// The stub billing refuses every purchase, so the unlock flag stays 0.
		Assert.Equal(0, Game.isAllThemeUnlocked);
	}

	[Fact]
	public void RefusedCoinPackGrantsNothing()
	{
		scene.Launch();
		scene.inApp.PurchaseProduct(InAppController.coinPack1IAPIdentifier);
		Assert.Contains("purchase failed", log.ToString());
		Assert.Equal("5000", main.totalCoinText.text);
		Assert.Equal(-1, Pref("Has Done IAP"));
	}

	/// <summary>
	/// Each pack adds a fixed amount to the starting 5000: pack 1 ends at 15000, adding 10000; pack
	/// 5 ends at 555000, adding 550000.
	/// </summary>
	[Theory]
	[InlineData(1, 15000)]
	[InlineData(2, 35000)]
	[InlineData(3, 85000)]
	[InlineData(4, 255000)]
	[InlineData(5, 555000)]
	public void PaidCoinPackAddsCoinsSavesAndRefreshesMainScreen(int pack, int coins)
	{
		scene.Launch();
		// Calls the success callback directly, since the stub billing would refuse the purchase.
		scene.inApp.OnPurchaseSuccessful("com.casino.vip.deluxe.free.slot.coinpack" + pack, "", 1);
		Assert.Equal(coins.ToString(), main.totalCoinText.text);
		Assert.Equal(coins, Pref("Coins Left"));
		Assert.Equal(1, Pref("Has Done IAP"));
	}

	[Fact]
	public void PaidPurchaseInGamePlayRefreshesGUIManager()
	{
		scene.Launch();
		var gui = new GameObject("GUI").AddComponent<GUIManager>();
		gui.totalCoinText = new GameObject("Coins").AddComponent<TextMesh>();
		// The stub never wakes new objects itself, so Awake is sent by hand to publish
		// GUIManager.instance.
		gui.gameObject.SendMessage("Awake");
		Application.LoadLevel("Game Play");
		scene.inApp.OnPurchaseSuccessful(InAppController.coinPack1IAPIdentifier, "", 1);
		Assert.Equal("15000", gui.totalCoinText.text);
		// In Game Play only the GUIManager label takes the new total; the main screen label keeps
		// 5000.
		Assert.Equal("5000", main.totalCoinText.text);
	}

	[Fact]
	public void PaidUnlockAllSetsFlagAndReloads()
	{
		scene.Launch();
		scene.inApp.OnPurchaseSuccessful(InAppController.unlockAllThemeIdentifier, "", 1);
		Assert.Equal(1, Pref("Is All Theme Unlocked"));
		// Trim drops the final newline, so EndsWith sees that reloading the main menu was the last
		// thing logged.
		Assert.EndsWith("LoadLevel Main Menu", log.ToString().Trim());
	}

	[Fact]
	public void ProgressKeepsUnlockFlagsAndLoadsBack()
	{
		Game.noOfCoinsLeft = 60000;
		Game.SaveGameSettings();
		// At 60000 coins saving marks theme 2 unlocked and leaves theme 3 unwritten.
		Assert.Equal(1, Pref("Is Theme Unlocked 2"));
		Assert.Equal(-1, Pref("Is Theme Unlocked 3"));
		Game.noOfCoinsLeft = 100;
		Game.SaveGameSettings();
		// Dropping to 100 coins does not lock theme 2 again.
		Assert.Equal(1, Pref("Is Theme Unlocked 2"));
		Game.noOfCoinsLeft = 5000;
		scene.Launch();
		// The launch reads the saved 100 back over the 5000 held in memory.
		Assert.Equal("100", main.totalCoinText.text);
	}

	[Fact]
	public void MoreGamesOpensLink()
	{
		scene.Launch();
		Tap("OnMoreGamesButtonClick");
		Assert.Contains("OpenURL market://search?q=pub:Example+Publisher", log.ToString());
	}

	[Fact]
	public void RateMeOpensLinkAndPushesCounterBack()
	{
		scene.Launch();
		Tap("OnRateMeButtonClick");
		Assert.Contains("OpenURL market://details?id=com.example.reelgame", log.ToString());
		// From 1 after the launch, the rate tap leaves the counter at -2.
		Assert.Equal(-2, Pref("rateme"));
	}

	[Fact]
	public void LockedThemePopupShowsCreditAndGrowsPanel()
	{
		scene.popup.ShowPopup(50000);
		Assert.True(scene.popup.gameObject.activeSelf);
		Assert.Equal("Reach 50000 credit to unlock this theme", scene.popup.textPopup.text);
		// The stub's iTween sets the final scale at once, so the panel is already at full size
		// without a frame loop.
		Assert.Equal(Vector3.one, scene.popupPanel.transform.localScale);
	}

	[Fact]
	public void ResetPutsBackDefaultsAndReloads()
	{
		PlayerPrefs.SetInt("Coins Left", 9000);
		scene.Launch();
		Tap("ResetButtonClicked");
		// The reset writes the default 5000 over the stored 9000 and removes the launch counter.
		Assert.Equal(5000, Pref("Coins Left"));
		Assert.Equal(-1, Pref("rateme"));
		Assert.EndsWith("LoadLevel Main Menu", log.ToString().Trim());
	}
}
