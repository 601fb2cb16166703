/*
 * Gaze-driven end menu: each frame a ray from the middle of ViewCamra picks the MAIN or EXIT
 * label, colours it red and times how long the aim stays there. Releasing Fire1, or aiming at one
 * label for 1.1 seconds, acts on it: MAIN shows loadView and loads Clay_OPENING asynchronously,
 * EXIT quits.
 */
using UnityEngine;
using System.Collections;

namespace clayshot
{
	public class ClearScript : MonoBehaviour {
		public Camera ViewCamra;
		public TextMesh Main;
		public TextMesh Exit;
		private MENUSEL selectMenu;
		public GameObject loadView;
		
		private float aimTime;

		private enum MENUSEL
		{
			NONE=0,
			MAIN=1,
			NEXT=2,
			EXIT=3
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
			
			// If the ray reaches no collider within 100 units, the last highlight, selection and
			// timer are left as they were.
			if (Physics.Raycast (aiming, out hit,100)) {
				if(hit.collider.name == "MAIN"){
					Debug.Log ("Hit Name : " + hit.collider.name);
					Main.renderer.material.color = Color.red;
					Exit.renderer.material.color = Color.white;
					// Moving from the other label restarts the dwell timer, so the 1.1 seconds
					// must be spent on one label.
					if (selectMenu != MENUSEL.MAIN) aimTime = 0;
					selectMenu = MENUSEL.MAIN;
					aimTime += Time.deltaTime;
				}else if (hit.collider.name == "EXIT"){
					Debug.Log ("Hit Name : " + hit.collider.name);
					Main.renderer.material.color = Color.white;
					Exit.renderer.material.color = Color.red;
					if (selectMenu != MENUSEL.EXIT) aimTime = 0;
					selectMenu = MENUSEL.EXIT;
					aimTime += Time.deltaTime;
				}else{
					Main.renderer.material.color = Color.white;
					Exit.renderer.material.color = Color.white;
					selectMenu = MENUSEL.NONE;
					aimTime = 0;
				}
			}
			
			if(Input.GetButtonUp ("Fire1")){
				switch(selectMenu){
				case MENUSEL.MAIN:
					StartCoroutine(NewScene("Clay_OPENING"));
					break;
				case MENUSEL.EXIT:
					Application.Quit ();
					break;
				}
			}


			if (aimTime >= 1.1f) {
				// Cleared before acting, so a steady aim triggers again only after another full
				// 1.1 seconds.
				aimTime = 0;
				switch(selectMenu){
				case MENUSEL.MAIN:
					StartCoroutine(NewScene("Clay_OPENING"));
					break;
				case MENUSEL.EXIT:
					Application.Quit ();
					break;
				}
			}
		}
		
		IEnumerator NewScene(string levelname) {
			Debug.Log("Loading View");
			loadView.SetActive(true);
			AsyncOperation async = Application.LoadLevelAsync (levelname);
			yield return async;
		}
	}
}
