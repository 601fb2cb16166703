/*
 * Gaze-driven opening menu with GAME and MAIN labels: the ray from the middle of ViewCamra colours
 * the label it hits red and times the aim, and a Fire1 release or 1.1 seconds of steady aim shows
 * loadView and loads Clay_GAME or the MAIN scene. The same ray is also drawn for debugging.
 */
using UnityEngine;
using System.Collections;

namespace clayshot
{
	public class OpenScript : MonoBehaviour {
		public Camera ViewCamra;
		public TextMesh Game;
		public TextMesh Main;
		private MENUSEL selectMenu;
		public GameObject loadView;

		private float aimTime;

		/// <summary>
		/// GAME and MAIN correspond to colliders of those names; NONE means nothing selectable is
		/// aimed at.
		/// </summary>
		private enum MENUSEL
		{
			NONE=0,
			GAME=1,
			MAIN=2
		};

		// Use this for initialization
		void Start () {
			selectMenu = MENUSEL.NONE;
			aimTime = 0;
		}
		
		// Update is called once per frame
		void Update () {
			
			Ray aiming = ViewCamra.ViewportPointToRay (new Vector3 (0.5f, 0.5f, 0));
			RaycastHit hit;
			
			if (Physics.Raycast (aiming, out hit,100)) {
				if(hit.collider.name == "GAME"){
					Debug.Log ("Hit Name : " + hit.collider.name);
					Game.renderer.material.color = Color.red;
					Main.renderer.material.color = Color.white;
					// Resetting on a change of target makes the dwell time count only continuous
					// aim at one label.
					if (selectMenu != MENUSEL.GAME) aimTime = 0;
					selectMenu = MENUSEL.GAME;
					aimTime += Time.deltaTime;
				}else if (hit.collider.name == "MAIN"){
					Debug.Log ("Hit Name : " + hit.collider.name);
					Game.renderer.material.color = Color.white;
					Main.renderer.material.color = Color.red;
					if (selectMenu != MENUSEL.MAIN) aimTime = 0;
					selectMenu = MENUSEL.MAIN;
					aimTime += Time.deltaTime;
				}else{
					Game.renderer.material.color = Color.white;
					Main.renderer.material.color = Color.white;
					selectMenu = MENUSEL.NONE;
					aimTime = 0;
				}
			}
			
			if(Input.GetButtonUp ("Fire1")){
				switch(selectMenu){
				case MENUSEL.GAME:
					StartCoroutine(NewScene("Clay_GAME"));
					break;
				case MENUSEL.MAIN:
					StartCoroutine(NewScene("MAIN"));
					break;
				}
			}
			
			if (aimTime >= 1.1f) {
				aimTime = 0;
				switch(selectMenu){
				case MENUSEL.GAME:
					StartCoroutine(NewScene("Clay_GAME"));
					break;
				case MENUSEL.MAIN:
					StartCoroutine(NewScene("MAIN"));
					break;
				}
			}

			// Shows only in the Scene view, with the same 100-unit length as the raycast.
			Debug.DrawRay (aiming.origin, aiming.direction * 100f);
		}
		
		IEnumerator NewScene(string levelname) {
			Debug.Log("Loading View");
			loadView.SetActive(true);
			AsyncOperation async = Application.LoadLevelAsync (levelname);
			yield return async;
		}
	}
}
