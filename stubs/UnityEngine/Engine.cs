// Stand-in for the Unity engine: the frame loop an engine runs, and the calls through which a host
// loads scenes and feeds the player's taps and drags. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Coroutine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public double due;
		}

		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroys = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static int? pendingLevel;
		static List<(Collider, Collider)> touching = new List<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static GameObject pressed, held, tapped;
		static bool released;

		/// <summary>The object tapped (pressed and released) in this frame, collider or not.</summary>
		public static GameObject clicked { get; private set; }

		/// <summary>Makes the objects of scene n; the host sets it.</summary>
		public static Action<int> sceneBuilder;

		/// <summary>Every object goes, then the objects of scene n are made.</summary>
		public static void LoadLevel(int index)
		{
			foreach (GameObject o in objects) o.destroyed = true;
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingDestroys.Clear();
			touching.Clear();
			pressed = held = tapped = clicked = null;
			released = false;
			Console.WriteLine("scene " + index);
			sceneBuilder(index);
		}

		/// <summary>The pointer goes down on the object; the next frame sends OnMouseDown when the
		/// object has an enabled collider.</summary>
		public static void Press(GameObject target)
		{
			Input.mousePosition = target.transform.position;
			pressed = target;
		}

		public static void Point(Vector3 position)
		{
			Input.mousePosition = position;
		}

		public static void Release()
		{
			released = true;
		}

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started && b.enabled))
			{
				behaviour.started = true;
				Call(behaviour, "Start", null);
			}

			if (pressed != null)
			{
				tapped = pressed;
				if (pressed.components.OfType<Collider>().Any(c => c.enabled))
				{
					held = pressed;
					held.SendMessage("OnMouseDown");
				}
				pressed = null;
			}
			else if (held != null && !released)
			{
				held.SendMessage("OnMouseDrag");
			}
			if (released)
			{
				if (held != null) held.SendMessage("OnMouseUp");
				clicked = tapped;
				held = tapped = null;
				released = false;
			}

			foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started && b.enabled)) Call(behaviour, "Update", null);
			clicked = null;

			double now = Time.time + 1e-6;
			foreach (Coroutine coroutine in coroutines.Where(c => c.due <= now).ToList())
			{
				coroutines.Remove(coroutine);
				Step(coroutine);
			}
			foreach (Pending invoke in invokes.Where(i => i.due <= now).ToList())
			{
				invokes.Remove(invoke);
				if (Alive(invoke.owner)) Call(invoke.owner, invoke.method, null);
			}

			Triggers();

			foreach (Object obj in pendingDestroys.ToList()) Remove(obj);
			pendingDestroys.Clear();

			if (pendingLevel != null)
			{
				int level = pendingLevel.Value;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Alive(Component component)
		{
			return !component.destroyed && !component.gameObject.destroyed;
		}

		static void Remove(Object obj)
		{
			obj.destroyed = true;
			if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
			}
			else if (obj is GameObject gameObject)
			{
				objects.Remove(gameObject);
				gameObject.transform.parent = null;
			}
		}

		/// <summary>Runs the coroutine up to its next yield; WaitForSeconds resumes it after that
		/// much game time, anything else on the next frame.</summary>
		internal static void Step(Coroutine coroutine)
		{
			if (!Alive(coroutine.owner)) return;
			try
			{
				if (!coroutine.routine.MoveNext()) return;
			}
			catch (Exception e)
			{
				Report(e);
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.due = Time.time + (wait != null ? wait.seconds : Time.deltaTime / 2);
			coroutines.Add(coroutine);
		}

		/// <summary>Enter in the first frame two enabled boxes overlap, Stay in each later frame,
		/// sent to both objects.</summary>
		static void Triggers()
		{
			List<Collider> boxes = objects.SelectMany(o => o.components.OfType<BoxCollider>())
				.Where(c => c.enabled && !pendingDestroys.Contains(c)).ToList<Collider>();
			List<(Collider, Collider)> overlapping = new List<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					if (boxes[i].gameObject != boxes[j].gameObject && Overlap(boxes[i].transform, boxes[j].transform)) overlapping.Add((boxes[i], boxes[j]));
				}
			}
			foreach ((Collider a, Collider b) in overlapping)
			{
				string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				a.gameObject.SendMessage(message, b);
				b.gameObject.SendMessage(message, a);
			}
			touching = overlapping;
		}

		static bool Overlap(Transform a, Transform b)
		{
			Vector3 pa = a.position, pb = b.position, sa = a.localScale, sb = b.localScale;
			return Math.Abs(pa.x - pb.x) < (Math.Abs(sa.x) + Math.Abs(sb.x)) / 2
				&& Math.Abs(pa.y - pb.y) < (Math.Abs(sa.y) + Math.Abs(sb.y)) / 2;
		}

		/// <summary>Calls the method by name, public or private, as Unity's messages do; an
		/// exception is printed and the loop goes on.</summary>
		internal static void Call(Component target, string methodName, object value)
		{
			MethodInfo method = FindMethod(target.GetType(), methodName);
			if (method == null) return;
			ParameterInfo[] parameters = method.GetParameters();
			try
			{
				object[] arguments = parameters.Length == 0 ? null : new[] { Convert(value, parameters[0].ParameterType) };
				method.Invoke(target, arguments);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		static MethodInfo FindMethod(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
				{
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				}
				methods[(type, name)] = found;
			}
			return found;
		}

		static object Convert(object value, Type type)
		{
			return value == null || type.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		static void Report(Exception e)
		{
			Console.WriteLine("exception: " + e.GetType().Name + ": " + e.Message);
		}
	}
}
