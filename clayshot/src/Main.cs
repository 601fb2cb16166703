using UnityEngine;

namespace clayshot
{
	public class Main : MonoBehaviour {
		public TextMesh Text;
		public float FadeIn_Time = 1f;                     //1초당 증가
		public float FadeOut_Time = 1f;                     //1초당 감소
		public float Fade_Max = 1f;                        //최대 알파값
		private float _time = 0f;                          //시간 측정
		public bool FadeIn_ing = true;                     // 지금 FadeIn 인지 
		public bool FadeOut_ing = false;                    //지금 FadeOut인지
		// Use this for initialization

		void Start () {
		}

		void Update ()
		{
			if (FadeIn_ing) {
				_time += Time.deltaTime;                      
				Text.color = Color.Lerp (new Color (1, 1, 1, Fade_Max), new Color (0, 0, 0, 0), _time / FadeIn_Time);       //Color.Lerp(시작값, 목표값, 시간)
			}
		
			if (FadeOut_ing) {
				_time += Time.deltaTime;
				Text.color = Color.Lerp (new Color (0, 0, 0, 0), new Color (1, 1, 1, Fade_Max), _time / FadeOut_Time);     //Color.Lerp(시작값, 목표값, 시간)
			}
		
			// This check runs first and zeroes _time, so both phases cannot flip in one frame;
			// each phase lasts FadeIn_Time.
			if (_time >= FadeIn_Time && FadeOut_ing) {
				_time = 0;
				FadeOut_ing = false;
				FadeIn_ing = true;
			}
		
			if (_time >= FadeIn_Time && FadeIn_ing) {
				_time = 0;
				FadeIn_ing = false;
				FadeOut_ing = true;
			}
		}
	}
}
