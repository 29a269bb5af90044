// Stand-in for the Unity engine (4.x API): value types, assets and the renderer, collider, text, audio and
// camera components, plain where the game's scripts only set or pass them on.
using System;

namespace UnityEngine {
	/// <summary>
	/// Imitates Unity's value types and components. AudioSource only sets a flag and
	/// PlayClipAtPoint only logs, with no sound played. Camera.mainCamera returns the first
	/// registered object that has a Camera, whereas Unity's Camera.main looks for the MainCamera
	/// tag.
	/// </summary>
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
	}

	public static class Mathf {
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
	}

	public class Texture2D : Object {
		public Texture2D(int width, int height) { }
	}

	public class AudioClip : Object { }

	public class Material : Object {
		public Texture2D mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Vector2 mainTextureOffset;
		public Color color = Color.white;
	}

	// One Material per renderer.
	public class Renderer : Component {
		Material mMaterial;
		public Material material { get { return mMaterial ?? (mMaterial = new Material()); } }
	}

	// A box from the object's world position and localScale, x and y.
	public class Collider : Component {
		public bool enabled = true;
	}

	public class GUIText : Behaviour {
		public string text = "";
		Material mMaterial;
		public Material material { get { return mMaterial ?? (mMaterial = new Material()); } }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("PlayClipAtPoint " + clip.name); }
	}

	public class Camera : Behaviour {
		public static Camera mainCamera {
			get {
				foreach (GameObject go in Host.sObjects) if (go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				return null;
			}
		}
	}
}
