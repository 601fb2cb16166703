// Stand-in for the Unity engine (UnityEngine.dll): objects, components, transforms and behaviours.
// Plain: only the members that the scripts call, plus what a host needs to build a scene.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static void Destroy(Object obj) => Destroy(obj, 0);

		// An earlier pending destroy is not put off by a later call.
		public static void Destroy(Object obj, float t)
		{
			if (!Engine.due.TryGetValue(obj, out var at) || at > Time.time + t) Engine.due[obj] = Time.time + t;
		}

		public static void DestroyImmediate(Object obj) => Engine.Remove(obj);

		// An active copy of the object with its components' field values.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			// The copy always starts active, where Unity gives an inactive original an inactive
			// clone.
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			// Only the object's own components are copied and its children are left out, where
			// Unity clones the whole hierarchy.
			foreach (var c in source.components.Skip(1)) {
				// Fields are copied shallowly, so a reference to another object of the original
				// still points at the original, where Unity points it at the clone's copy.
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				if (k is MonoBehaviour b) b.awoken = b.started = false;
				copy.components.Add(k);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var b in copy.components.OfType<MonoBehaviour>()) b.Wake();
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene = true;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public bool activeInHierarchy => activeSelf && inScene && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only the flag changes; no OnEnable or OnDisable is sent, as Unity would.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			(c as MonoBehaviour)?.Wake();
			return c;
		}

		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();
	}

	// Local values stay as they are when the parent is set.
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Transform parent;

		public Vector3 position {
			get => parent == null ? localPosition : parent.rotation * localPosition + parent.position;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 localEulerAngles { set => localRotation = Quaternion.Euler(value); }
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
		public void Translate(Vector3 translation) => position = position + rotation * translation;
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void LookAt(Transform target) => LookAt(target.position);

		// Turns forward toward the point with world up, no roll.
		public void LookAt(Vector3 worldPosition)
		{
			var d = worldPosition - position;
			if (d.magnitude == 0) return;
			rotation = Quaternion.Euler(new Vector3((float)-System.Math.Asin(d.y / d.magnitude), (float)System.Math.Atan2(d.x, d.z), 0) * (float)(180 / System.Math.PI));
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		internal bool alive => !destroyed && gameObject.activeInHierarchy;

		internal void Wake()
		{
			if (awoken || !alive) return;
			awoken = true;
			Engine.Send(this, "Awake");
		}

		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Send(this, methodName));
		public void StartCoroutine(IEnumerator routine) => Engine.Run(new Engine.Routine { owner = this, body = routine });
		public void InvokeRepeating(string methodName, float time, float repeatRate) => StartCoroutine(Repeat(methodName, time, repeatRate));

		IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true) {
				Engine.Send(this, methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}
	}
}
