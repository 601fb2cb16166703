using UnityEngine;

namespace clayshot
{
		public class Destroy_reload : MonoBehaviour
		{
	
				// Use this for initialization
				void Start ()
				{
						// Lives five seconds; faces the origin, then tilts 90 degrees on X.
						Destroy (this.gameObject, 5f);
						this.transform.LookAt (new Vector3 (0, 0, 0));
						this.transform.Rotate (new Vector3 (90, 0, 0));
				}
	
				// Update is called once per frame
				void Update ()
				{
		
				}
		}
}
