using UnityEngine;

namespace clayshot{
public class Targetmove1 : MonoBehaviour {

	public float speed;
	public float Up_speed;
	// Use this for initialization
	void Start () {
		speed = 200;
		Up_speed = 300;
	}
	
	// Update is called once per frame
	void Update () { 

		transform.Translate(Vector3.back * Time.deltaTime * speed);
		transform.Translate(Vector3.up * Time.deltaTime * Up_speed);
		// Lift falls by 3 per frame, so the clay rises and then drops.
		Destroy(this.gameObject,10.0f);
		Up_speed -=3;
	}
}
}
