/*
 * Moves a launched target left, forward and up in local space every frame. Up_speed drops by 3 per
 * frame, so the climb slows and turns into a fall. Destroy is requested with a 10-second delay.
 */
using UnityEngine;

namespace clayshot{
public class Targetmove3 : MonoBehaviour {
	public float speed;
	public float Up_speed;
	public float Back_speed;
	// Use this for initialization
	void Start () {
		Back_speed = 60;
		speed = 200;
		Up_speed = 300;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.left * Time.deltaTime * speed);
		transform.Translate(Vector3.forward * Time.deltaTime * Back_speed);
		transform.Translate(Vector3.up * Time.deltaTime * Up_speed);
		Destroy(this.gameObject,10.0f);
		Up_speed -=3;
	}
}
}
