using UnityEngine;

namespace clayshot
{
	public class Score : MonoBehaviour {
		
		public TextMesh score_in_screen;
		
		public static float player_score = 0;
		public static int kill;
		
		// Use this for initialization
		void Start () {
			player_score = 0;
			kill = 0 ;
		}
		
		// Update is called once per frame
		void Update () {
			// Shows kill, not player_score.
			score_in_screen.text = string.Format ("{0:N0}", kill);
			Debug.Log ("KILL : " + kill);
		}
	}
}
