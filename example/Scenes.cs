// The host's scene tables: scenes/N.txt lists the objects scene N must hold, as blank
// placeholders with no art. A row an object (or a run of them, as random1..7):
//   name  tag  x,y  scale  alpha  parent  components
// "-" leaves a column empty. A position under a parent is local to it. An alpha gives the object a
// tk2dSprite. A component is a type name; "BoxCollider:off" starts disabled;
// "tk2dButton:message:value:target" sends message (with value, when given) to target.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Scenes
{
	static readonly Dictionary<string, Type> types = typeof(GameManager).Assembly.GetTypes()
		.Concat(typeof(GameObject).Assembly.GetTypes()).Where(t => t.IsPublic).ToDictionary(t => t.Name);

	public static void Build(int scene)
	{
		using (StreamReader reader = new StreamReader(typeof(Scenes).Assembly.GetManifestResourceStream("scene" + scene)))
		{
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				string[] columns = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (columns.Length == 0 || columns[0].StartsWith("#")) continue;
				foreach (string name in Names(columns[0])) Make(name, columns);
			}
		}
	}

	static IEnumerable<string> Names(string name)
	{
		Match run = Regex.Match(name, @"^(.*?)(\d+)\.\.(\d+)$");
		if (!run.Success) return new[] { name };
		int first = int.Parse(run.Groups[2].Value), last = int.Parse(run.Groups[3].Value);
		return Enumerable.Range(first, last - first + 1).Select(i => run.Groups[1].Value + i);
	}

	static void Make(string name, string[] columns)
	{
		GameObject made = new GameObject(name);
		if (columns[1] != "-") made.tag = columns[1];
		if (columns[5] != "-") made.transform.parent = GameObject.Find(columns[5]).transform;
		made.transform.localPosition = Point(columns[2]);
		Vector3 scale = Point(columns[3].Contains(",") ? columns[3] : columns[3] + "," + columns[3]);
		made.transform.localScale = new Vector3(scale.x, scale.y, 1);
		if (columns[4] != "-") made.AddComponent<tk2dSprite>().color = new Color(1, 1, 1, Number(columns[4]));
		foreach (string component in columns.Skip(6))
		{
			string[] parts = component.Split(':');
			Component added = made.AddComponent(types[parts[0]]);
			if (added is Collider && parts.Length > 1) ((Collider)added).enabled = false;
			if (added is tk2dButton)
			{
				tk2dButton button = (tk2dButton)added;
				button.messageName = parts[1];
				button.value = parts[2].Length > 0 ? (object)int.Parse(parts[2]) : null;
				button.targetObject = GameObject.Find(parts[3]);
			}
		}
	}

	public static Vector3 Point(string text)
	{
		string[] xy = text.Split(',');
		return new Vector3(Number(xy[0]), Number(xy[1]));
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
