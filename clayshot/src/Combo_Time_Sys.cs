using UnityEngine;

namespace clayshot
{
	public class Combo_Time_Sys : MonoBehaviour {

		/// <summary>
		/// Static, so shared by all instances; Start resets both.
		/// </summary>
		public static int combo_cnt;
		public static float combo_time;

		public TextMesh Combo_Text;

		// Use this for initialization
		void Start () {
			combo_time = 0.0f;
			combo_cnt = 0; //초기화

			this.Combo_Text.gameObject.SetActive (false); //시작시에 'combo' text 비활성화
		}
		
		// Update is called once per frame
		void Update () {
			// The text hides 3 s after the combo timer starts, and the count resets at 5 s.
			if (combo_cnt > 0) {
				combo_time += Time.deltaTime;
				if (combo_time >3) {
					if (combo_time > 5.0f) {
						combo_cnt = 0;
						combo_time = 0.0f;
					}
					this.Combo_Text.gameObject.SetActive (false);
				} else {
					this.Combo_Text.gameObject.SetActive (true);
				}
			} else {
				combo_time = 0.0f;
			}
			this.Combo_Text.text = string.Format ("{0:N0} Combo!!", combo_cnt);
		}
	}
}
