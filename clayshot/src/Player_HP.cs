using UnityEngine;

namespace clayshot
{
	public class Player_HP : MonoBehaviour {

		public static float HP = 20.0f;

		public TextMesh player_HP_in_screen;
	
		// Use this for initialization
		void Start () {
			// The static value is reset whenever this component starts.
			HP = 20.0f;
		}
		
		// Update is called once per frame
		void Update () {
			player_HP_in_screen.text = string.Format("{0:N0}",HP);
		}
	}
}
