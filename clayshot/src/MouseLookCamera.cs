/*
 * Turns mouse movement into free look: the cursor is hidden and locked at Start, then each Update
 * adds scaled mouse deltas to two running angles that set the assigned Transform's local rotation.
 */
using System;

[Serializable()]
public class MouseLookCamera : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform GameObject;
	
	public float sensityX = 0.8F;
	
	public float sensityY = 0.8F;
	
	public float minX = -75F;
	
	public float maxX = 75F;
	
	public float minY = -60F;
	
	public float maxY = 60F;
	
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
		rotaX += UnityEngine.Input.GetAxis("Mouse X") * sensityX;
		// Pitch is negated because a positive X angle tilts down in Unity, so moving the mouse up
		// looks up.
		GameObject.transform.localEulerAngles = new UnityEngine.Vector3(-rotaY, rotaX, 0);
	}
}
