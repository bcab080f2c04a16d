// A plain stand-in for the Unity engine, written from what the wallpaper scripts call; it is not
// Unity and renders nothing. Each member does its small real work on its inputs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1f; }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color magenta { get { return new Color(1, 0, 1); } }
		public static Color cyan { get { return new Color(0, 1, 1); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a); }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public class Texture {
		public string name;
	}

	public class Material {
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class GameObject {
		/// <summary>The scene's live objects, in the order they were made; a new scene clears it.</summary>
		public static readonly List<GameObject> scene = new List<GameObject>();
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public static GameObject Find(string name) { return scene.Find(o => o.name == name); }
		/// <summary>
		/// An undefined tag gives null here, or an empty array from the next method, unlike Unity,
		/// which throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return scene.Find(o => o.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return scene.FindAll(o => o.tag == tag).ToArray(); }

		/// <summary>
		/// Calls the method of that name, public or private, on each behaviour of this object, the
		/// value turned into its parameter's type; false when no behaviour has such a method.
		/// </summary>
		public bool SendMessage(string methodName, object value = null) {
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) {
				MethodInfo m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m == null)
					continue;
				ParameterInfo[] p = m.GetParameters();
				// Converting the value to the parameter's type is this stub's own step; Unity
				// passes the value as it is.
				object[] args = p.Length == 0 ? null : new[] { Convert.ChangeType(value, p[0].ParameterType, CultureInfo.InvariantCulture) };
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
				received = true;
			}
			// Unity's SendMessage returns nothing and, by default, logs an error when no behaviour
			// has the method; here the caller gets false instead.
			return received;
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Animation animation { get { return gameObject.animation; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
	}

	/// <summary>
	/// Nothing calls Update or LateUpdate here on its own, unlike Unity; the host's Frames sends
	/// them.
	/// </summary>
	public class MonoBehaviour : Component {
	}

	public class Transform : Component {
		public Vector3 position;
		/// <summary>The rotation so far, in degrees about each axis.</summary>
		public Vector3 eulerAngles;
		public void Rotate(Vector3 eulers) { eulerAngles = new Vector3(eulerAngles.x + eulers.x, eulerAngles.y + eulers.y, eulerAngles.z + eulers.z); }
	}

	public class TextMesh : Component {
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class ParticleSystem : Component {
		public bool enableEmission = true;
	}

	public class Animation : Component {
		/// <summary>The clip playing, or null.</summary>
		public string playing;
		public void Play(string clip) { playing = clip; }
		public void Stop(string clip) { if (playing == clip) playing = null; }
	}

	/// <summary>An axis-aligned box of the given size around its object's position.</summary>
	public class Collider : Component {
		public bool enabled = true;
		public Vector3 size = new Vector3(1, 1, 1);

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			if (!enabled)
				return false;
			float near = 0f, far = maxDistance;
			for (int i = 0; i < 3; i++) {
				float o = ray.origin[i] - transform.position[i], d = ray.direction[i], h = size[i] / 2;
				if (d == 0) {
					if (Math.Abs(o) > h)
						return false;
					continue;
				}
				float t1 = (-h - o) / d, t2 = (h - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far)
				return false;
			hitInfo.collider = this;
			hitInfo.distance = near;
			return true;
		}
	}

	public static class Physics {
		/// <summary>The nearest enabled collider of the scene on the ray.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			foreach (GameObject o in GameObject.scene) {
				RaycastHit h;
				if (o.collider != null && o.collider.Raycast(ray, out h, float.PositiveInfinity) && (hitInfo.collider == null || h.distance < hitInfo.distance))
					hitInfo = h;
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>Orthographic, looking along +Z; orthographicSize is half the screen's height in world units.</summary>
	public class Camera : Component {
		public float orthographicSize = 5f;

		public static Camera main {
			get {
				GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		public Ray ScreenPointToRay(Vector3 p) {
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			// The ray always points along +Z and ignores the camera's rotation and any perspective
			// projection, unlike Unity, which follows the camera's own orientation and projection.
			return new Ray(new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z), new Vector3(0, 0, 1));
		}
	}

	// What the engine fills in: the screen size, the frame time and the mouse.
	public static class Screen {
		public static int width, height;
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static bool buttonDown, buttonUp;
		/// <summary>
		/// Only button 0 can report true here; Unity reports every mouse button.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && buttonUp; }
	}
}
