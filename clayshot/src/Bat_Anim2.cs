using UnityEngine;

namespace clayshot
{
	public class Bat_Anim2 : MonoBehaviour {
		
		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
			// Requests Bat_Fly2 on every frame.
			animation.Play("Bat_Fly2");
		}
	}
}
