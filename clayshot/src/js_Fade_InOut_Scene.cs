/*
 * Fades a full-screen texture from opaque to clear when the scene starts, then removes this
 * component; calling fadeOut reverses the direction, after which alpha climbs to 1 and stays
 * there.
 */
using System;

[Serializable()]
public class js_Fade_InOut_Scene : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D fadeOutTexture = default;
	
	public float fadeSpeed = 0.3F;
	
	public int drawDepth = 3;
	
	private float alpha = 1.0F;
	
	private int fadeDir = -1;

	public virtual void OnGUI ()
	{
		alpha += fadeDir * fadeSpeed * UnityEngine.Time.deltaTime;
		alpha = UnityEngine.Mathf.Clamp01(alpha);
		UnityEngine.Color color = UnityEngine.GUI.color;
		color.a = alpha;
		UnityEngine.GUI.color = color;
		UnityEngine.GUI.depth = drawDepth;
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), fadeOutTexture);
		// Clamp01 makes alpha land on exactly 0, so this test fires; at 0.3 per second that is
		// about 3.3 seconds after Start.
		if (alpha == 0F)
		{
			UnityEngine.Object.Destroy(this);
		}
	}

		public virtual void fadeIn ()
	{
		fadeDir = -1;
	}

		public virtual void fadeOut ()
	{
		fadeDir = 1;
	}

		public virtual void Start ()
	{
		alpha = 1.0F;
		fadeIn();
	}
}
