using UnityEngine;

namespace clayshot
{
	/// <summary>
	/// Component with no behaviour of its own.
	/// </summary>
	public class shot_sniper : MonoBehaviour {

		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}
	}
}
