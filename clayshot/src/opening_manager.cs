using UnityEngine;
using System.Collections;

namespace clayshot
{
	public class opening_manager : MonoBehaviour {

		public GameObject loadView;

		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
			if (Input.GetButtonDown ("Fire1")) {
				StartCoroutine(NewScene("Clay_GAME"));
			}
		}

		/// <summary>
		/// Starts loading before showing the view; each Fire1 press starts a load.
		/// </summary>
		IEnumerator NewScene(string levelname) {
			AsyncOperation async = Application.LoadLevelAsync (levelname);
			loadView.SetActive (true);
			yield return async;
		}
	}
}
