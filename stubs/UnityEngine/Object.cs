// Stand-in for Unity's engine (not Unity's code): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, the scene's objects and their components. Engine runs their life
// cycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name { get; set; }
		internal bool destroyed;

		static bool Alive (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		// A destroyed object counts as null, as in Unity.
		public static implicit operator bool (Object o) { return Alive(o); }
		public static bool operator == (Object a, Object b) {
			if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode () { return base.GetHashCode(); }

		/// <summary>
		/// Copies a GameObject with its children and components. Fields that point inside the
		/// copied hierarchy point at the copies; the copy is in the scene and wakes.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Accepts only a GameObject and throws InvalidCastException for a component, which
			// Unity can also copy.
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, map);
			foreach (var pair in map) {
				if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
			}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return copy;
		}

		static GameObject Copy (GameObject source, Dictionary<Object, Object> map) {
			var copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				var made = (Component)Activator.CreateInstance(c.GetType());
				copy.components.Add(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children) {
				Copy(child.gameObject, map).transform.parent = copy.transform;
			}
			return copy;
		}

		static void CopyFields (Object from, Object to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!f.IsPublic && t.Assembly == typeof(Object).Assembly) continue; // the engine's own state
					object value = f.GetValue(from);
					Array array = value as Array;
					if (value is Object && map.ContainsKey((Object)value)) {
						value = map[(Object)value];
					} else if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType())) {
						array = (Array)array.Clone();
						for (int i = 0; i < array.Length; i++) {
							Object item = array.GetValue(i) as Object;
							if (!ReferenceEquals(item, null) && map.ContainsKey(item)) array.SetValue(map[item], i);
						}
						value = array;
					}
					f.SetValue(to, value);
				}
			}
		}

		/// <summary>Removes a GameObject and its children at the end of the frame.</summary>
		public static void Destroy (Object obj) {
			// The cast makes destroying a component throw here, while Unity removes just that
			// component. There is also no delay argument.
			Engine.doomed.Add((GameObject)obj);
		}

		public static Object FindObjectOfType (Type type) {
			foreach (GameObject go in Engine.objects.ToArray()) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					if (type.IsInstanceOfType(c)) return c;
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool prefab;
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; }
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get {
				Transform parent = transform.parent;
				if (!activeSelf || destroyed) return false;
				return ReferenceEquals(parent, null) ? !prefab : parent.gameObject.activeInHierarchy;
			}
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.Wake(this);
			return c;
		}

		public void SetActive (bool value) {
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy) Engine.Wake(this);
			else if (was && !activeInHierarchy) Engine.Sleep(this);
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) {
				if (c is T) return (T)c;
			}
			return null;
		}

		public T GetComponentInChildren<T> () where T : Component {
			if (!activeInHierarchy) return null;
			T found = GetComponent<T>();
			foreach (Transform child in transform.children) {
				if (found != null) break;
				found = child.gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public T GetComponentInParent<T> () where T : Component {
			T found = GetComponent<T>();
			Transform parent = transform.parent;
			return found != null || parent == null ? found : parent.gameObject.GetComponentInParent<T>();
		}

		public bool CompareTag (string tag) { return this.tag == tag; }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public static GameObject FindGameObjectWithTag (string tag) {
			foreach (GameObject go in Engine.objects) {
				if (go.tag == tag && go.activeInHierarchy) return go;
			}
			return null;
		}

		/// <summary>Calls the method on every behaviour of this object that has it.</summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour) Engine.Call((MonoBehaviour)c, methodName, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent (Type type) { return gameObject.components.Find(c => type.IsInstanceOfType(c)); }
		public T GetComponentInParent<T> () where T : Component { return gameObject.GetComponentInParent<T>(); }
		public bool CompareTag (string tag) { return gameObject.CompareTag(tag); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started, live;

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add(new Engine.Timer { owner = this, method = methodName, due = Time.now + time });
		}

		/// <summary>Runs to the first yield at once; Engine resumes it.</summary>
		public void StartCoroutine (IEnumerator routine) {
			// Runs even on an inactive object and returns nothing. Unity refuses to start a
			// coroutine on an inactive object and returns a Coroutine that can be yielded.
			Engine.Resume(new Engine.Timer { owner = this, routine = routine });
		}
	}

	public enum Space { World }

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform mParent;
		internal List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return mParent; }
			set {
				if (!ReferenceEquals(mParent, null)) mParent.children.Remove(this);
				mParent = value;
				if (!ReferenceEquals(value, null)) value.children.Add(this);
			}
		}

		public Vector3 position {
			// No scale enters the position, since this Transform has none; Unity's applies it.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		/// <summary>Turns about the world's axes.</summary>
		public void Rotate (float xAngle, float yAngle, float zAngle, Space relativeTo) {
			rotation = Quaternion.Euler(xAngle, yAngle, zAngle) * rotation;
		}
	}
}
