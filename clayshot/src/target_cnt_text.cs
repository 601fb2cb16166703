using UnityEngine;

namespace clayshot
{
	/// <summary>
	/// Holds a TextMesh reference; Update does nothing.
	/// </summary>
	public class target_cnt_text : MonoBehaviour {

		public TextMesh target_cnt;
		private double timecheck;

		// Use this for initialization
		void Start () {
			timecheck = 0;
		}
		
		// Update is called once per frame
		void Update () {

		}
	}
}
