/*
 * Marks the open store screen: Awake stores the newest one as instance.
 */
using UnityEngine;

public class StoreScreen : MonoBehaviour {

	public static StoreScreen instance;

	void Awake () {
		instance = this;
	}
}
