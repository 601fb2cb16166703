using UnityEngine;

namespace clayshot{
public class Targetmove : MonoBehaviour {
	public float speed;
	public float Up_speed;

	// Use this for initialization
	void Start () {
		// Random start speeds, each a whole number from the integer Range overload.
		speed = Random.Range(120,145);
		Up_speed = Random.Range(70,110);
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.Translate(Vector3.right * Time.deltaTime * speed/10);
		transform.Translate(Vector3.up * Time.deltaTime * Up_speed/5);



		// Re-arming destroy each frame keeps pushing the clay's removal five seconds ahead.
		Destroy(this.gameObject,5.0f);

		// Horizontal speed grows while lift falls by one per frame, so the arc depends on frame
		// rate.
		speed +=2;
		Up_speed --;


	}
}
}
