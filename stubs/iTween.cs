// Stand-in for the iTween tweening library: a small working tween library written from what the
// game calls (Hash, MoveTo, ScaleTo, RotateTo, Stop, Pause, Resume). Not iTween's code. Each tween
// is a component on the tweened object, run by the engine's Update.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutQuart, easeOutSine, easeInOutSine,
		easeOutExpo, easeInOutCirc, easeOutBack, easeInOutBack, easeOutElastic, easeInOutElastic,
		easeOutBounce, easeInOutBounce, linear, moveConstant, notUsed
	}

	/// <summary>
	/// This stub has no loop value, unlike iTween, whose LoopType also has loop.
	/// </summary>
	public enum LoopType { none, pingPong }

	enum Kind { move, scale, rotate }

	Kind kind;
	Hashtable args;
	float delay, duration, waited, phase;
	bool running, forward = true, stopped;
	Vector3 from, to;

	/// <summary>Key/value pairs; keys are matched whatever their case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.move); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.scale); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.rotate); }

	/// <summary>Ends all the object's tweens without their oncomplete.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) tween.End();
	}

	public static void Pause(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) tween.enabled = false;
	}

	public static void Resume(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) tween.enabled = !tween.stopped;
	}

	/// <summary>A new tween of the same kind replaces the one running on the object.</summary>
	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		foreach (iTween running in target.GetComponents<iTween>())
		{
			if (running.kind == kind) running.End();
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number(args, "delay", 0);
		tween.duration = Number(args, "time", 1);
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void End()
	{
		stopped = true;
		enabled = false;
		Destroy(this);
	}

	bool Local { get { return args.ContainsKey("islocal") && (bool)args["islocal"]; } }

	Vector3 Current
	{
		get
		{
			if (kind == Kind.scale) return transform.localScale;
			if (kind == Kind.rotate) return transform.localRotation.eulerAngles;
			return Local ? transform.localPosition : transform.position;
		}
		set
		{
			if (kind == Kind.scale) transform.localScale = value;
			else if (kind == Kind.rotate) transform.localRotation = Quaternion.Euler(value.x, value.y, value.z);
			else if (Local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update()
	{
		if (!running)
		{
			waited += Time.deltaTime;
			if (waited < delay - 1e-4f) return;
			running = true;
			from = Current;
			// An axis not given keeps its value.
			to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
		}
		phase = duration > 0 ? phase + Time.deltaTime / duration : 1;
		bool pingPong = args.ContainsKey("looptype") && (LoopType)args["looptype"] == LoopType.pingPong;
		if (phase >= 1 - 1e-4f && pingPong)
		{
			phase = 0;
			forward = !forward;
		}
		// With no easetype given, this stub eases linearly, unlike iTween, whose default ease is
		// easeOutExpo.
		float eased = Ease((EaseType)(args["easetype"] ?? EaseType.linear), Math.Min(phase, 1));
		Vector3 start = forward ? from : to, end = forward ? to : from;
		Current = start + Scale(end - start, eased);
		if (phase >= 1 - 1e-4f)
		{
			Current = end;
			End();
			if (args.ContainsKey("oncomplete"))
			{
				GameObject target = (args["oncompletetarget"] as GameObject) ?? gameObject;
				target.SendMessage((string)args["oncomplete"]);
			}
		}
	}

	static Vector3 Scale(Vector3 v, float s)
	{
		return new Vector3(v.x * s, v.y * s, v.z * s);
	}

	/// <summary>Progress along each named curve, from 0 at t = 0 to 1 at t = 1.</summary>
	static float Ease(EaseType type, float t)
	{
		const float back = 1.70158f, backInOut = back * 1.525f;
		switch (type)
		{
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return 1 - (1 - t) * (1 - t);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2 * t * t : 1 - Pow(-2 * t + 2, 2) / 2;
			case EaseType.easeInCubic: return t * t * t;
			case EaseType.easeOutQuart: return 1 - Pow(1 - t, 4);
			case EaseType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
			case EaseType.easeInOutSine: return (float)(1 - Math.Cos(t * Math.PI)) / 2;
			case EaseType.easeOutExpo: return t >= 1 ? 1 : 1 - Pow(2, -10 * t);
			case EaseType.easeInOutCirc:
				return t < 0.5f ? (1 - (float)Math.Sqrt(1 - Pow(2 * t, 2))) / 2 : ((float)Math.Sqrt(1 - Pow(-2 * t + 2, 2)) + 1) / 2;
			case EaseType.easeOutBack: return 1 + (back + 1) * Pow(t - 1, 3) + back * Pow(t - 1, 2);
			case EaseType.easeInOutBack:
				return t < 0.5f
					? Pow(2 * t, 2) * ((backInOut + 1) * 2 * t - backInOut) / 2
					: (Pow(2 * t - 2, 2) * ((backInOut + 1) * (2 * t - 2) + backInOut) + 2) / 2;
			case EaseType.easeOutElastic:
				return t <= 0 || t >= 1 ? t : Pow(2, -10 * t) * (float)Math.Sin((10 * t - 0.75f) * 2 * Math.PI / 3) + 1;
			case EaseType.easeInOutElastic:
				if (t <= 0 || t >= 1) return t;
				float wave = (float)Math.Sin((20 * t - 11.125f) * 2 * Math.PI / 4.5);
				return t < 0.5f ? -(Pow(2, 20 * t - 10) * wave) / 2 : Pow(2, -20 * t + 10) * wave / 2 + 1;
			case EaseType.easeOutBounce: return Bounce(t);
			case EaseType.easeInOutBounce: return t < 0.5f ? (1 - Bounce(1 - 2 * t)) / 2 : (1 + Bounce(2 * t - 1)) / 2;
			default: return t;
		}
	}

	static float Bounce(float t)
	{
		const float n = 7.5625f, d = 2.75f;
		if (t < 1 / d) return n * t * t;
		if (t < 2 / d) return n * (t -= 1.5f / d) * t + 0.75f;
		if (t < 2.5f / d) return n * (t -= 2.25f / d) * t + 0.9375f;
		return n * (t -= 2.625f / d) * t + 0.984375f;
	}

	static float Pow(float x, float y)
	{
		return (float)Math.Pow(x, y);
	}
}
