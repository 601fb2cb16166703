using UnityEngine;

namespace clayshot
{
	public class Bat_Anim : MonoBehaviour {
		
		// Use this for initialization
		void Start () {
			// Turned 90 degrees about Y once; Bat_Fly is requested every frame.
			transform.Rotate(new Vector3(0,90,0));
		}
		
		// Update is called once per frame
		void Update () {
			animation.Play("Bat_Fly");
		}
	}
}
