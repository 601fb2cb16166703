using UnityEngine;

namespace clayshot{
public class Timer : MonoBehaviour {
	public TextMesh Time_num;
	public float Time_number;
	// Use this for initialization
	void Start () {
		// Shows 100 at start whatever Time_number holds.
		Time_num.text = 100.ToString("N0");
		
	}
	
	// Update is called once per frame
	void Update () {
		Time_number -= Time.deltaTime;
		Time_num.text = Time_number.ToString("N0");
		// Loads the End scene once the countdown reaches zero.
		if(Time_number <= 0)
		{
			Application.LoadLevel("End");
		}
	}
}
}
