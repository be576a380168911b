/*
 * Publishes itself on Awake and rewrites its coin label from Game.noOfCoinsLeft.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour {

	public static GUIManager instance;

	public TextMesh totalCoinText;

	void Awake () {
		instance = this;
	}

	internal void UpdateGUI()
	{
		totalCoinText.text = Game.noOfCoinsLeft.ToString ();
	}
}
