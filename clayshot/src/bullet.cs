using UnityEngine;

namespace clayshot
{
	public class bullet : MonoBehaviour {
		
		public float speed;
		
		// Use this for initialization
		void Start () {
			Destroy (gameObject,10f);
		}
		
		// Update is called once per frame
		void Update () {
			// Moves along its own down axis, speed units per second, and is removed after 10 s.
			transform.Translate (Vector3.down * Time.deltaTime * speed);
		}
		
		void OnTriggerStay(Collider coll) {
			if (coll.gameObject.tag == "enemy") {
			}
		}
	}
}
