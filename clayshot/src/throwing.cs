/*
 * Flies a thrown object in an arc and swaps it for the explosion prefab when it drops below y=0 or
 * touches a Player-tagged collider, else removes it after 10 seconds.
 */
using UnityEngine;

namespace clayshot
{
	public class throwing : MonoBehaviour {
		
		private float speed;
		private float updown;
		private Transform playerPos;
		public GameObject explosion;
	
		// Use this for initialization
		void Start () {
			speed = 350;
			updown = 400;
			Destroy (gameObject,10f);
		}
		
		// Update is called once per frame
		void Update () {
			transform.Translate (Vector3.forward * Time.deltaTime * speed/50);
			transform.Translate (Vector3.up * Time.deltaTime * updown/150);
			speed += Time.deltaTime * 40;
			// updown starts at 400 and loses 400 per second, so the climb stops after one second
			// and the object falls.
			updown -= Time.deltaTime * 20 *20;
			transform.Rotate (1,0,0);
			if(gameObject.transform.position.y < 0){
				Instantiate (explosion, gameObject.transform.position, gameObject.transform.rotation);
				Destroy (gameObject);
			}
		}
		
		void OnTriggerEnter (Collider coll){
			if(coll.gameObject.tag =="Player"){
				Instantiate (explosion, gameObject.transform.position, gameObject.transform.rotation);
				Destroy (gameObject);
				Debug.Log ("으앙맞음");
			}
		}
	}
}
