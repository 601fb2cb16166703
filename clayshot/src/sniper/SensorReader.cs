/*
 * Polls a Java sensor tracker through AndroidJavaClass each frame and forwards its orientation as
 * a Unity quaternion to listener.OnSensor. Start must create the static class handle before any
 * wrapper runs; each wrapper is one static Java call by name. A single tap re-centres yaw, and on
 * Android Escape quits.
 */
using UnityEngine;

namespace sniper{
	public class SensorReader : MonoBehaviour {
	
		public FusionSensorListener listener;
		static AndroidJavaClass jc;
	
		// Use this for initialization
		void Start () {
			jc = new AndroidJavaClass("net.unity.vr.fxvrsdk.sensor.SensorTracker");
		}
		
		// Update is called once per frame
		void Update () {
			setTapSensitivity (0);
			if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape)) 
			{
				Application.Quit();
			}
			UpdateSensorData();
			Quaternion quaternion = new Quaternion(getQuaternionX(), getQuaternionY(), getQuaternionZ(), getQuaternionW());
			// Negating x and y keeps the angle but mirrors the rotation axis in x and y.
			quaternion.x *= -1;
			quaternion.y *= -1;
			listener.OnSensor(quaternion);
			bool IsSingleTap = IsSingleTapped ();
			// Clearing the tap flag right after reading it makes each tap cause one yaw reset.
			resetTap ();
			if (IsSingleTap) {
				resetYaw ();
			}
		}
	
		static void UpdateSensorData()
		{
			jc.CallStatic("FXSensorUpdate");
		}
	
		static float getQuaternionX()
		{
			return jc.CallStatic<float>("FXSensorGetQuaternionX");
		}
	
		static float getQuaternionY()
		{
			return jc.CallStatic<float>("FXSensorGetQuaternionY");
		}
	
		static float getQuaternionZ()
		{
			return jc.CallStatic<float>("FXSensorGetQuaternionZ");
		}
	
		static float getQuaternionW()
		{
			return jc.CallStatic<float>("FXSensorGetQuaternionW");
		}

		static void resetTap()
		{
			jc.CallStatic ("FXSensorResetTap");
		}

		static bool IsSingleTapped()
		{
			return jc.CallStatic<bool> ("FXSensorIsSingleTapped");
		}

		static void resetYaw()
		{
			jc.CallStatic ("FXSensorResetYaw");
		}

		static void resetYawPitch()
		{
			jc.CallStatic ("FXSensorResetYawPitch");
		}

		static void setTapSensitivity(int level)
		{
			jc.CallStatic ("FXSensorSetTapSensitivity", level);
		}
	}
}
