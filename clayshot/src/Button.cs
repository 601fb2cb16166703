/*
 * Casts a ray from this object along its local downward axis each frame and, on a Fire1 press
 * while Player_Shooting.On_Off allows firing, reacts to a tagged button under the ray. The hit
 * button is destroyed and Effect is spawned at this object's position. A coroutine then waits one
 * second and loads the game scene, quits the application, or loads the opening scene.
 */
using UnityEngine;
using System.Collections;

namespace clayshot{
public class Button : MonoBehaviour {
	private RaycastHit Hit;
	public GameObject Effect;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The vector is 1000 units long, which only sets the drawn debug ray; the raycast below
		// tests up to 1500 units.
		Vector3 forward = transform.TransformDirection(new Vector3(0, -1000,0));
		Debug.DrawRay(transform.position,forward,Color.red);
		if(Physics.Raycast(transform.position,forward,out Hit,1500))
		{
			if(Hit.collider.gameObject.tag == "Startbutton" && Input.GetButtonDown("Fire1") && Player_Shooting.On_Off == true)
			{
				Destroy (Hit.collider.gameObject);
				Instantiate(Effect,transform.position, Quaternion.identity);
				// The coroutine is started by its name as a string, so that name must match the
				// method name exactly.
				StartCoroutine("Start_Game");

			}
			if(Hit.collider.gameObject.tag == "Exitbutton" && Input.GetButtonDown("Fire1") && Player_Shooting.On_Off == true)
			{
				Destroy (Hit.collider.gameObject);
				Instantiate(Effect,transform.position, Quaternion.identity);
				StartCoroutine("Quit_Game");

			}
			if(Hit.collider.gameObject.tag == "Returnbutton" && Input.GetButtonDown("Fire1") && Player_Shooting.On_Off == true)
			{
				Destroy (Hit.collider.gameObject);
				Instantiate(Effect,transform.position, Quaternion.identity);
				StartCoroutine("Start_scene");

			}
		}
	
	}
	IEnumerator Start_Game()
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel("Clay_GAME");
	}
	IEnumerator Quit_Game()
	{
		yield return new WaitForSeconds(1);
		Application.Quit();
	}
	IEnumerator Start_scene()
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel("Clay_OPENING");
	}
}
}
