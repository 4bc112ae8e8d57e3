// Stand-in for Unity's engine (not Unity's code): the built-in components the game uses. Nothing is
// drawn and nothing collides by itself: the rigidbody step moves bodies, sounds print a line, and
// the input loop reports what physics would.
using System;

namespace UnityEngine {

	public enum ForceMode { Impulse }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;

		/// <summary>An impulse adds force / mass to the velocity; the mass is 1.</summary>
		public void AddForce (Vector3 force, ForceMode mode) {
			velocity = velocity + force;
		}
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class Collision {
		public Collider collider;
	}

	public class Texture : Object { }

	public class Material {
		public Texture mainTexture;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public bool mute;
		public bool loop;
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
			Say(clip);
		}
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { Say(clip); }

		void Say (AudioClip played) {
			if (!mute && played) Console.WriteLine("sound: " + played.name);
		}
	}

	public class GUIText : Behaviour {
		public string text = "";
	}

	public class GUITexture : Behaviour {
		/// <summary>The texture's rectangle on the screen, in pixels.</summary>
		public Rect pixelInset;
		public bool HitTest (Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public static class Screen {
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public class Camera : Behaviour {
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main {
			get {
				GameObject found = GameObject.FindGameObjectWithTag("MainCamera");
				return found ? found.GetComponent<Camera>() : null;
			}
		}

		/// <summary>Orthographic: the camera's position is the screen's centre, orthographicSize half its height.</summary>
		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 offset = position - transform.position;
			float pixels = Screen.height / (2 * orthographicSize);
			return new Vector3(Screen.width / 2f + offset.x * pixels, Screen.height / 2f + offset.y * pixels, offset.z);
		}
	}
}
