/*
 * Subclasses receive an orientation quaternion through OnSensor.
 */
using UnityEngine;

public abstract class FusionSensorListener : MonoBehaviour {

	public abstract void OnSensor(Quaternion quaternion);
}
