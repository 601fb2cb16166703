using UnityEngine;

namespace clayshot
{
	public class lookcam : MonoBehaviour {
		public Transform camerapos;
	
	
		// Use this for initialization
		void Start () {
			// Needs an object named EyeCenter in the scene when Start runs.
			camerapos = GameObject.Find ("EyeCenter").transform;
		}
		
		// Update is called once per frame
		void Update () {
			transform.LookAt (camerapos);
		}
	}
}
