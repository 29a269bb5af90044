// Stand-in for the Unity engine (4.x API): Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with only the members that the game's scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Imitates Unity's object model: each GameObject registers itself with the host when created
	/// and keeps its components in a list with its Transform first. The == operator and the bool
	/// conversion treat a GameObject, and any component on it, as null once it is flagged
	/// destroyed.
	/// </summary>
	public class Object {
		string mName = "";
		public virtual string name { get { return mName; } set { mName = value; } }
		internal virtual bool alive { get { return true; } }

		// Unity's null: a destroyed object compares equal to null and is false.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || !a.alive, bNull = (object)b == null || !b.alive;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		// The object and its children go at the end of the frame.
		public static void Destroy(Object obj) {
			// In this stub a component passed here stays in place. Unity removes that component.
			GameObject go = obj as GameObject;
			if ((object)go != null) Host.sDestroyed.Add(go);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = Clone((GameObject)original, null);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		// Each component is a fresh instance with the original's public fields copied.
		static GameObject Clone(GameObject original, Transform parent) {
			GameObject clone = new GameObject(original.name);
			clone.mbActive = original.mbActive;
			clone.transform.SetParent(parent);
			clone.transform.localPosition = original.transform.localPosition;
			clone.transform.localScale = original.transform.localScale;
			clone.transform.rotation = original.transform.rotation;
			foreach (Component c in original.mComponents) {
				if (c is Transform) continue;
				Component copy = clone.Add(c.GetType());
				// Only public fields are copied in this stub. Unity copies serialized fields,
				// which also include private fields marked SerializeField.
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) f.SetValue(copy, f.GetValue(c));
			}
			foreach (Transform child in original.transform) Clone(child.gameObject, clone.transform);
			return clone;
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> mComponents = new List<Component>();
		internal bool mbActive = true, mbDestroyed;
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			transform = (Transform)Add(typeof(Transform));
			Host.sObjects.Add(this);
		}
		internal override bool alive { get { return !mbDestroyed; } }
		public bool activeInHierarchy { get { return mbActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		internal Component Add(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.mGameObject = this;
			mComponents.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)Add(typeof(T)); }
		public T GetComponent<T>() where T : Component {
			foreach (Component c in mComponents) if (c is T) return (T)c;
			return null;
		}
		public void SetActive(bool value) { mbActive = value; }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public static GameObject Find(string name) {
			foreach (GameObject go in Host.sObjects) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in mComponents.ToArray()) Host.Call(c, methodName, value);
		}
	}

	public class Component : Object {
		internal GameObject mGameObject;
		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
		internal override bool alive { get { return mGameObject.alive; } }
		public T GetComponent<T>() where T : Component { return mGameObject.GetComponent<T>(); }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool mbStarted;
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable {
		List<Transform> mChildren = new List<Transform>();
		Transform mParent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		// World position: the parent's position plus the local one.
		public Vector3 position {
			// In this stub the parent's rotation and scale are ignored. Unity applies them to the
			// local position.
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}
		// Setting the parent keeps the world position, as in Unity.
		public Transform parent {
			get { return mParent; }
			set { Vector3 p = position; SetParent(value); position = p; }
		}
		internal void SetParent(Transform value) {
			if (mParent != null) mParent.mChildren.Remove(this);
			mParent = value;
			if (value != null) value.mChildren.Add(this);
		}
		public IEnumerator GetEnumerator() { return mChildren.ToArray().GetEnumerator(); }

		// The child at a path of names such as "Pair/White", active or not.
		public Transform Find(string path) {
			Transform t = this;
			foreach (string n in path.Split('/')) {
				t = t.mChildren.Find(c => c.name == n);
				if (t == null) return null;
			}
			return t;
		}
	}
}
