// Does the engine's part: loads the "Main Menu" scene, launches it, then takes each argument as one tap, in order.
using System;
using UnityEngine;

Application.LoadLevel("Main Menu");
var scene = new MainMenuScene();
scene.Launch();

foreach (string tap in args) {
	if (int.TryParse(tap, out int credit)) scene.popup.ShowPopup(credit);
	else if (Enum.TryParse(tap, out Themes theme)) MainScreen.instance.OnPlayButtonClicked(theme, null);
	else if (tap.Contains('.')) InAppController.instance.PurchaseProduct(tap);
	else scene.main.gameObject.SendMessage(tap);
}

var main = scene.main;
Console.WriteLine($"coins {main.totalCoinText.text}, rate-me panel {(main.rateMePanel.activeSelf ? "shown" : "hidden")}, "
	+ $"store {(StoreScreen.instance ? "open" : "closed")}, "
	+ (scene.popup.gameObject.activeSelf ? $"popup \"{scene.popup.textPopup.text}\" at scale {scene.popupPanel.transform.localScale}, " : "")
	+ $"level {Application.loadedLevelName}");
