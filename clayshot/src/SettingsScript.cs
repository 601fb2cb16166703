/*
 * When screenNeverSleep is set, keeps the device screen from dimming or sleeping.
 */
using UnityEngine;

public class SettingsScript : MonoBehaviour {
	
	public bool screenNeverSleep;

	// Use this for initialization
	void Start () {
		if (screenNeverSleep) {
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}
	}

}
