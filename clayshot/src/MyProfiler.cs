/*
 * Counts frames in windows of about one second of level time and keeps the finished count in
 * lastFps. Three static loading times are set through the static setters.
 */
using UnityEngine;

namespace clayshot{
public class MyProfiler : MonoBehaviour {
	public GUISkin newSkin = null;
	
	private float timeA;
	private int fps;
	private int lastFps;
	
	public static float _meshLoadingTime		= 0;
	public static float _materialLoadingTime	= 0;
	public static float _alphaTextureLoadingTime = 0;
	
	
	// Use this for initialization
	void Start () 
	{
		timeA = Time.timeSinceLevelLoad;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Time.timeSinceLevelLoad - timeA <= 1)
		{
			fps++;
		}
		else
		{
			// The frame that closes a window is added here as the +1, because fps restarts at 0 on
			// that same frame.
			lastFps = fps + 1;
			timeA = Time.timeSinceLevelLoad;
			fps = 0;
		}
	}
	
	
	/// <summary>
	/// 메쉬 로딩 속도
	/// </summary>
	public static void SetMeshLoadingTime(float time)
	{
		_meshLoadingTime = time;
	}
	
	public static void SetMaterialLoadingTime(float time)
	{
		_materialLoadingTime = time;
	}
	
	public static void SetAlphaTextureLoadingTime(float time)
	{
		_alphaTextureLoadingTime = time;
	}
}
}
