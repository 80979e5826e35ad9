// The host: does the engine's part that is left. It makes each scene's objects from its table in
// scenes/, starts at scene 0 and feeds the player's taps and drags read from standard input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Drag moves the pointer over this many frames, at t = i/10 for i = 1..10, so its last step
	/// lands exactly on the end point.
	/// </summary>
	const int moveFrames = 10;

	public static void Main()
	{
		// The builder has to be set before LoadLevel, which calls it at once to make the scene's
		// objects.
		Engine.sceneBuilder = Scenes.Build;
		Engine.LoadLevel(0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// A null separator array splits on any whitespace, so runs of spaces or tabs count as
			// one gap.
			string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
			// For "wait" the second word is a number of seconds, not an object name, so failing to
			// find an object there is not an error.
			if (words.Length > 1 && target == null && words[0] != "wait")
			{
				Console.WriteLine("no object " + words[1]);
				continue;
			}
			switch (words[0])
			{
				// The first frame turns the press into OnMouseDown (when the object has an enabled
				// collider); the second sends OnMouseUp and sets Engine.clicked for that frame's
				// Update calls.
				case "click":
					Engine.Press(target);
					Engine.Frame();
					Engine.Release();
					Engine.Frame();
					break;
				case "drag":
					// The third word is required and is the drop point; an optional fourth gives
					// how many seconds to hold there before letting go.
					Drag(target, words[2], words.Length > 3 ? Seconds(words[3]) : 0);
					break;
				case "wait":
					Wait(Seconds(words[1]));
					break;
				case "show":
					Show(target);
					break;
				default:
					Console.WriteLine("unknown command " + words[0]);
					break;
			}
		}
	}

	static float Seconds(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static void Wait(float seconds)
	{
		// Rounds to whole frames of Time.deltaTime: 0.5 s gives 25 frames.
		for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) Engine.Frame();
	}

	/// <summary>Press the object, move the pointer over a few frames to the target (an object's
	/// name, or x,y in world units), hold it there, release.</summary>
	static void Drag(GameObject dragged, string to, float hold)
	{
		// The target is taken as an object's name first; only when no object has that name is it
		// parsed as x,y.
		GameObject toObject = GameObject.Find(to);
		Vector3 end = toObject != null ? toObject.transform.position : Scenes.Point(to);
		Vector3 start = dragged.transform.position;
		Engine.Press(dragged);
		Engine.Frame();
		for (int i = 1; i <= moveFrames; i++)
		{
			float t = (float)i / moveFrames;
			// From start (0,0) to end (2,1), frame 5 has t = 0.5 and puts the pointer at (1,0.5);
			// z is always 0.
			Engine.Point(new Vector3(start.x + (end.x - start.x) * t, start.y + (end.y - start.y) * t));
			Engine.Frame();
		}
		// The pointer stays still while held, and each of these frames sends OnMouseDrag to the
		// dragged object.
		Wait(hold);
		Engine.Release();
		Engine.Frame();
	}

	static void Show(GameObject shown)
	{
		Transform transform = shown.transform;
		tk2dSprite sprite = shown.GetComponent<tk2dSprite>();
		// Lists only the audio, particle and sprite-animator components that report themselves as
		// playing, or "-" when none do.
		string playing = string.Join(" ", shown.GetComponents<Component>().Where(c =>
			(c is AudioSource && ((AudioSource)c).isPlaying) || (c is ParticleSystem && ((ParticleSystem)c).isPlaying)
			|| (c is tk2dSpriteAnimator && ((tk2dSpriteAnimator)c).Playing)).Select(c => c.GetType().Name));
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
			"{0} position {1} local {2} scale {3} rotation {4:0.00} alpha {5} order {6} parent {7} children {8} components {9} playing {10}",
			shown.name, transform.position, transform.localPosition, transform.localScale, transform.localRotation.eulerAngles.z,
			sprite != null ? sprite.color.a.ToString("0.00", CultureInfo.InvariantCulture) : "-", sprite != null ? sprite.SortingOrder.ToString() : "-",
			transform.parent != null ? transform.parent.name : "-", transform.childCount,
			string.Join(" ", shown.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => c.GetType().Name)),
			playing.Length > 0 ? playing : "-"));
	}
}
