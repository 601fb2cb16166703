/*
 * Shows a 3, 2, 1 countdown from the static delay_time clock, then hides ready_object once three
 * seconds have passed.
 */
using UnityEngine;

namespace clayshot
{
	public class ready_cnt : MonoBehaviour {

		public static float delay_time;
		public GameObject ready_object;
		public TextMesh ready_mesh;

		// Use this for initialization
		void Start () {
			delay_time = 0.0f;
			ready_mesh.text = "3";
		}
		
		// Update is called once per frame
		void Update () {
			delay_time += Time.deltaTime;
			// Checked from the largest threshold down; at 1.5 seconds only the >=1 branch matches,
			// showing 2.
			if (delay_time >= 3) {
				ready_object.SetActive(false);
			} else if (delay_time >= 2) {
				ready_mesh.text = "1";
			} else if (delay_time >= 1) {
				ready_mesh.text = "2";
			} else if (delay_time >= 0) {
				ready_mesh.text = "3";
			}
		}
	}
}
