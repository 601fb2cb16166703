using UnityEngine;

namespace clayshot{
public class Targetmove_double : MonoBehaviour {
	public float speed;
	public float Up_speed;
	
	// Use this for initialization
	void Start () {
		speed = 160;
		// Fixed horizontal speed of 160 with random lift between 80 and 99.
		Up_speed = Random.Range(80,100);
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.Translate(Vector3.right * Time.deltaTime * speed/10);
		transform.Translate(Vector3.up * Time.deltaTime * Up_speed/5);
		Destroy(this.gameObject,5.0f);
		speed +=2;
		Up_speed --;
		
		
	}
}
}
