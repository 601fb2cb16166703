using UnityEngine;

namespace clayshot
{
	public class timer : MonoBehaviour {
		
		public TextMesh timer_in_screen;
		
		public static float Player_timer = 180.0f;
		
		// Use this for initialization
		void Start () {
			Player_timer = 180.0f;
		}
		
		// Update is called once per frame
		void Update () {
			// The text shows the value from before this frame's decrement; after reaching zero it
			// reads TimeOver while the value keeps falling.
			timer_in_screen.text = string.Format("{0:N1}", Player_timer);
			Player_timer -= Time.deltaTime;
			if(Player_timer <= 0.0f){
				timer_in_screen.text = string.Format ("TimeOver");
			}
		}
	}
}
