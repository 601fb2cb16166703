/*
 * Covers the screen with a texture drawn as two half-width rects, whose alpha moves by fadeSpeed
 * per second each GUI pass in the direction set by fadeIn or fadeOut; the static beShot flag lets
 * other code restart the fade from fully opaque.
 */
using System;

[Serializable()]
public class js_Fade_InOut : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D fadeOutTexture = default;
	
	public float fadeSpeed = 0.1F;
	
	[NonSerialized()]
	public static bool beShot = default;
	
	public int drawDepth = -1000;
	
	private float alpha = 1.0F;
	
	private int fadeDir = -1;

	public virtual void OnGUI ()
	{
		// At the default 0.1 per second, a full fade from 1 down to 0 takes 10 seconds.
		alpha += fadeDir * fadeSpeed * UnityEngine.Time.deltaTime;
		alpha = UnityEngine.Mathf.Clamp01(alpha);
		UnityEngine.Color color = UnityEngine.GUI.color;
		color.a = alpha;
		UnityEngine.GUI.color = color;
		UnityEngine.GUI.depth = drawDepth;
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width / 2, UnityEngine.Screen.height), fadeOutTexture);
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2, 0, UnityEngine.Screen.width / 2, UnityEngine.Screen.height), fadeOutTexture);
		// Cleared after every draw, so a true value only restarts the fade if Update reads it
		// before the next OnGUI call.
		beShot = false;
	}

		public virtual void fadeIn ()
	{
		fadeDir = -1;
	}

		public virtual void fadeOut ()
	{
		fadeDir = 1;
	}

		public virtual void Update ()
	{
		if (beShot)
		{
			alpha = 1F;
			fadeIn();
		}
	}
}
