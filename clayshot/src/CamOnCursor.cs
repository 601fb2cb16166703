using UnityEngine;

namespace clayshot{
/// <summary>
/// Frees the cursor so menu scenes can be clicked.
/// </summary>
public class CamOnCursor : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Screen.showCursor = true;
		Screen.lockCursor = false;
		
	
	}
	
	// Update is called once per frame
	void Update () {

		
	}
}
}
