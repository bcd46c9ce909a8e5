// Stand-in for the Unity engine, which can't be had here and is not rebuilt: only the members that
// src/ and example/ call, each doing the plain work its name says on state held in fields. There is
// no physics, rendering or sound output: bodies move only when the host moves them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

	public class Object
	{
		public string name;

		/// <summary>
		/// Only null gives false here, while in Unity a destroyed object also compares false.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null; }

		// A copy of the object alone, at the given place; the scene's prefabs hold no components.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			// The clone is always active here, whereas a Unity clone keeps the original's active
			// state, so a copy of an inactive object shows at once.
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.tag = original.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject g in Host.objects)
			{
				if (g.activeInHierarchy)
				{
					foreach (Component c in g.components)
					{
						if (type.IsInstanceOfType(c))
						{
							return c;
						}
					}
				}
			}
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted here, whereas Unity throws when a tag the project does not define
		/// is set.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		// Of the types, only RectTransform is read: it stands as the object's transform.
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only the flag changes here, whereas Unity also calls the scripts' OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>
		/// Awake waits for the next Host.Frame here, whereas Unity calls it inside AddComponent on
		/// an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t)
				{
					return t;
				}
			}
			return default(T);
		}

		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		// Like the engine, only objects that are active in the hierarchy are searched.
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			if (activeInHierarchy)
			{
				foreach (Component c in components)
				{
					if (c is T t)
					{
						found.Add(t);
					}
				}
				foreach (Transform child in transform.children)
				{
					found.AddRange(child.gameObject.GetComponentsInChildren<T>());
				}
			}
			return found.ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		// Calls the named method on every script of an active object, as the engine does with
		// trigger and collision messages.
		public void SendMessage(string methodName, object value)
		{
			if (activeInHierarchy)
			{
				foreach (Component c in components.ToArray())
				{
					if (c is MonoBehaviour m)
					{
						Host.Call(m, methodName, value);
					}
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Host.invokes.Add((Time.time + time, this, methodName)); }
	}

	// Position and rotation are held local to the parent; scale is kept but not passed on to children.
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Kept where it stands in the world, as the engine does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }
		public Vector3 InverseTransformPoint(Vector3 point) { return Quaternion.Inverse(rotation) * (point - position); }

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
			rotation = Quaternion.Euler(-Mathf.Atan2(d.y, flat) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public class RectTransform : Transform { }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		static Quaternion Axis(float degrees, float ax, float ay, float az)
		{
			double half = degrees * Mathf.Deg2Rad / 2;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		// Around z first, then x, then y, as the engine does.
		public static Quaternion Euler(float x, float y, float z) { return Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1); }

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}

		// Each angle in 0..360, read back in the order that Euler builds.
		public Vector3 eulerAngles
		{
			get
			{
				float sinX = Mathf.Clamp(2 * (w * x - y * z), -1, 1);
				float ex = (float)Math.Asin(sinX) * Mathf.Rad2Deg;
				float ey, ez;
				if (Math.Abs(sinX) > 0.9999f)
				{
					ey = Mathf.Atan2(2 * (w * y - x * z), 1 - 2 * (y * y + z * z)) * Mathf.Rad2Deg;
					ez = 0;
				}
				else
				{
					ey = Mathf.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y)) * Mathf.Rad2Deg;
					ez = Mathf.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z)) * Mathf.Rad2Deg;
				}
				return new Vector3(Mathf.Repeat(ex, 360), Mathf.Repeat(ey, 360), Mathf.Repeat(ez, 360));
			}
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Abs(float f) { return Math.Abs(f); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0, 1); }
		public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }

		public static float DeltaAngle(float current, float target)
		{
			float delta = Repeat(target - current, 360);
			return delta > 180 ? delta - 360 : delta;
		}

		public static float LerpAngle(float a, float b, float t) { return a + DeltaAngle(a, b) * Clamp(t, 0, 1); }

		public static float MoveTowards(float current, float target, float maxDelta)
		{
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 0.02 for every step here, whereas in Unity it is the measured frame time
		/// outside FixedUpdate.
		/// </summary>
		public static float deltaTime = 0.02f;
		public static float time;
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	public enum KeyCode { W, A, S, D, Space, C, P, L }

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }

		/// <summary>
		/// The axis jumps straight to -1, 0 or 1 here, whereas with Unity's default input settings
		/// a keyboard axis eases toward it over several frames.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			if (axisName == "Horizontal")
			{
				return (GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.A) ? 1 : 0);
			}
			if (axisName == "Vertical")
			{
				return (GetKey(KeyCode.W) ? 1 : 0) - (GetKey(KeyCode.S) ? 1 : 0);
			}
			throw new ArgumentException("Input Axis " + axisName + " is not setup");
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	// The forces only add up what the current step applied, for a reader to see; nothing moves the body.
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float drag, maxAngularVelocity = 7;
		public bool isKinematic;
		internal Vector3 force, torque;

		public void AddForce(Vector3 f) { force += f; }

		public void AddForceAtPosition(Vector3 f, Vector3 position)
		{
			force += f;
			torque += Vector3.Cross(position - (transform.position + transform.rotation * centerOfMass), f);
		}

		public void AddRelativeTorque(Vector3 t) { torque += transform.rotation * t; }

		public Vector3 GetAccumulatedForce() { return force; }
		public Vector3 GetAccumulatedTorque() { return torque; }
	}

	public class Collider : Component { }

	public struct WheelHit
	{
		public Vector3 point;
		public float force, sidewaysSlip;
	}

	public struct WheelFrictionCurve
	{
		public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
	}

	// Torques, steer angle and friction are kept as set. The host sets the ground hit and whether there is one.
	public class WheelCollider : Collider
	{
		/// <summary>
		/// The sideways friction curve starts all zero here, stiffness included, whereas a Unity
		/// wheel collider starts with stiffness 1.
		/// </summary>
		public float motorTorque, brakeTorque, steerAngle, radius = 0.5f, suspensionDistance = 0.3f;
		public WheelFrictionCurve sidewaysFriction;
		public bool isGrounded;
		public WheelHit groundHit;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = isGrounded ? groundHit : default(WheelHit);
			return isGrounded;
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Transform transform;
		public ContactPoint[] contacts;
		public Vector3 relativeVelocity;
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1, volume = 1;
		public bool isPlaying;
		/// <summary>
		/// Only the flag is set, and it then stays true, whereas in Unity isPlaying falls back to
		/// false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class Texture : Object { }

	public class Material : Object
	{
		public Color color;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class EllipsoidParticleEmitter : ParticleEmitter { }
}
