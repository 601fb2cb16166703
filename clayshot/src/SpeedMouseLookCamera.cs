/*
 * Hides and locks the cursor at Start, then each Update adds mouse deltas to two running angles
 * and applies them as the local rotation of the object this component is attached to, not the
 * GameObject field.
 */
using System;

[Serializable()]
public class SpeedMouseLookCamera : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform GameObject = default;
	
	public float sensityX = 0.7F;
	
	public float sensityY = 0.7F;
	
	public float minX = -60F;
	
	public float maxX = 60F;
	
	public float minY;
	
	public float maxY = 60F;
	
	public int speed = 5;
	
	public float minFov = 15F;
	
	public float maxFov = 56F;
	
	public float sensitivity = 10F;
	
	public float rotaX;
	
	public float rotaY;

	public virtual void Start ()
	{
		UnityEngine.Screen.showCursor = false;
		UnityEngine.Screen.lockCursor = true;
	}

	public virtual void Update ()
	{
		rotaY += UnityEngine.Input.GetAxis("Mouse Y") * sensityY;
		// With the default 0.7, ten frames of Mouse X at 1.0 add 7 degrees of yaw.
		rotaX += UnityEngine.Input.GetAxis("Mouse X") * sensityX;
		gameObject.transform.localEulerAngles = new UnityEngine.Vector3(-rotaY, rotaX, 0);
	}
}
