using UnityEngine;

/* 타겟 회전 시키기 */

namespace clayshot
{
	public class Barrel_Rotation : MonoBehaviour {
		
		// Update is called once per frame
		void Update () {
			// Spins 100 degrees per second about local x, in the negative direction.
			transform.Rotate(Vector3.right * Time.deltaTime * -100);
		}
	}
}
