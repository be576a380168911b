/*
 * Shows a popup stating the credit needed to unlock a theme, growing its first child from zero to
 * full size over half a second.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuPopup : MonoBehaviour {
	public string textFormat;
	public Text textPopup;
	public void ShowPopup (int credit) {
		textPopup.text = string.Format("Reach {0} credit to unlock this theme", credit);
		gameObject.transform.GetChild(0).localScale = Vector3.zero;
		gameObject.SetActive(true);
		iTween.ScaleTo(gameObject.transform.GetChild(0).gameObject, Vector3.one, 0.5f);
	}
}
