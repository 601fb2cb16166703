// Stand-in for the Unity engine (UnityEngine.dll): cameras, colliders, rendering, sound, GUI, resources
// and the Java bridge. Nothing is drawn or heard: each keeps what was asked of it. The art is missing,
// so Resources.Load gives a blank texture named by the path asked.
using System;

namespace UnityEngine
{
	public class Camera : Component
	{
		public float fieldOfView = 60;

		public Ray ViewportPointToRay(Vector3 position)
		{
			float h = (float)Math.Tan(fieldOfView * Math.PI / 360);
			var local = new Vector3((2 * position.x - 1) * h * Screen.width / Screen.height, (2 * position.y - 1) * h, 1);
			return new Ray(transform.position, transform.TransformDirection(local));
		}
	}

	public class Collider : Component { }

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Renderer : Component
	{
		public Material material = new Material(null);
		public Material[] materials => new[] { material };
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public int renderQueue;
		public Material(Shader shader) { this.shader = shader; }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class GUISkin : Object { }

	public class Mesh : Object
	{
		public Vector3[] vertices;
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		public Mesh mesh => sharedMesh;
	}

	public class TextMesh : Component
	{
		public string text;
		public Color color = Color.white;
	}

	public class Animation : Component
	{
		public string playing;
		public void Play(string animation) => playing = animation;
	}

	public class Animator : Component
	{
		public string playing;
		public void Play(string stateName) => playing = stateName;
	}

	public class AudioSource : Component
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static int depth;
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance) => new Texture2D { name = path };
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
	}

	// Calls the static methods of the stand-in class that bears the Java class's name.
	public class AndroidJavaClass
	{
		readonly Type type;
		public AndroidJavaClass(string className) { type = Type.GetType(className, true); }
		public void CallStatic(string methodName, params object[] args) => type.GetMethod(methodName).Invoke(null, args);
		public T CallStatic<T>(string methodName, params object[] args) => (T)type.GetMethod(methodName).Invoke(null, args);
	}
}
