// Stand-in for the headset's sensor SDK, the Java class net.unity.vr.fxvrsdk.sensor.SensorTracker, reached
// through AndroidJavaClass. A device is not rebuilt: the host sets the orientation and the single tap.
// The quaternion is in the device's right-handed frame (x right, y up, z toward the wearer).
using System;

namespace net.unity.vr.fxvrsdk.sensor
{
	public static class SensorTracker
	{
		// Degrees: positive yaw turns right, positive pitch looks up.
		public static float yaw, pitch;
		public static bool singleTap;
		public static int tapSensitivity;
		static float yawZero;
		static float[] quaternion = { 0, 0, 0, 1 };

		public static void FXSensorUpdate()
		{
			double h = (yaw - yawZero) * Math.PI / 360, p = pitch * Math.PI / 360;
			quaternion = new[] { (float)(Math.Cos(h) * Math.Sin(p)), (float)(-Math.Sin(h) * Math.Cos(p)), (float)(Math.Sin(h) * Math.Sin(p)), (float)(Math.Cos(h) * Math.Cos(p)) };
		}

		public static float FXSensorGetQuaternionX() => quaternion[0];
		public static float FXSensorGetQuaternionY() => quaternion[1];
		public static float FXSensorGetQuaternionZ() => quaternion[2];
		public static float FXSensorGetQuaternionW() => quaternion[3];
		public static bool FXSensorIsSingleTapped() => singleTap;
		public static void FXSensorResetTap() => singleTap = false;
		// The current heading reads as straight ahead from now on.
		public static void FXSensorResetYaw() => yawZero = yaw;
		public static void FXSensorSetTapSensitivity(int level) => tapSensitivity = level;
	}
}
