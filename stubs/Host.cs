// Stand-in for the Unity engine's side as host, which can't be had here and is not rebuilt: the scene's
// objects, the frame loop, the held keys and the delayed calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(float time, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void NewScene()
		{
			objects.Clear();
			invokes.Clear();
			Time.time = 0;
			Hold();
		}

		// The keys given are held from the next frame on, and count as pressed on that frame.
		public static void Hold(params KeyCode[] keys)
		{
			Input.held = new HashSet<KeyCode>(keys);
			Input.pressed = new HashSet<KeyCode>(keys);
		}

		// One frame as the engine runs it: Awake, then Start, once before a script's first step; then
		// FixedUpdate, Update and LateUpdate on the enabled scripts of active objects; then the due Invoke calls.
		public static void Frame()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
			{
				foreach (Component c in g.components)
				{
					if (c is MonoBehaviour m)
					{
						scripts.Add(m);
					}
					if (c is Rigidbody body)
					{
						body.force = Vector3.zero;
						body.torque = Vector3.zero;
					}
				}
			}
			foreach (MonoBehaviour m in scripts)
			{
				if (Runs(m) && !m.awoken)
				{
					m.awoken = true;
					Call(m, "Awake", null);
				}
			}
			foreach (MonoBehaviour m in scripts)
			{
				if (Runs(m) && !m.started)
				{
					m.started = true;
					Call(m, "Start", null);
				}
			}
			foreach (string step in new[] { "FixedUpdate", "Update", "LateUpdate" })
			{
				foreach (MonoBehaviour m in scripts)
				{
					if (Runs(m) && m.started)
					{
						Call(m, step, null);
					}
				}
			}
			Time.time += Time.deltaTime;
			foreach (var due in invokes.ToArray())
			{
				if (due.time <= Time.time + 0.0001f)
				{
					invokes.Remove(due);
					Call(due.target, due.method, null);
				}
			}
			Input.pressed.Clear();
		}

		static bool Runs(MonoBehaviour m) { return m.enabled && m.gameObject.activeInHierarchy; }

		internal static void Call(MonoBehaviour target, string name, object value)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (method != null)
			{
				method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
			}
		}
	}
}
