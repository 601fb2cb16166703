/*
 * Sets every material on this renderer to the ObejctRQ render queue at start.
 */
using UnityEngine;

namespace clayshot
{
	public class RenderQueue : MonoBehaviour {
		
		/// <summary>
		/// 2000 is Unity's opaque geometry queue and 3000 its transparent queue; higher values draw
		/// later.
		/// </summary>
		public enum RenderQueueLayer
		{
			Layer0 = 2000,
			Layer1 = 2001,
			Layer2 = 3000,
			Layer3 = 3001,
			Layer4 = 3002,
			Layer5 = 3003,
			Layer6 = 3004		
		}
		
		public RenderQueueLayer ObejctRQ;
	
		// Use this for initialization
		void Start () {
			for(int idx = 0; idx < renderer.materials.Length; idx++) {
				renderer.materials[idx].renderQueue = (int)ObejctRQ;
			}
		}
	}
}
