using UnityEngine;

namespace clayshot
{
	public class clay_cnt : MonoBehaviour {

		public float count_delay;
		// Use this for initialization
		void Start () {
			count_delay = 0.0f;
		}
		
		// Update is called once per frame
		void Update () {
			count_delay += Time.deltaTime;
			// Hides after 4 s; the reset makes the next enable count from zero.
			if (count_delay > 4.0f) {
				gameObject.SetActive(false);
				count_delay = 0.0f;
			}
		}
	}
}
