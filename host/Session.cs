// Runs the game as the engine would: registers the scenes, starts one, and turns each typed
// command into touches, keys, device changes or time passing.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Session
{
	public Session(string dataPath, int? seed = null)
	{
		Application.persistentDataPath = dataPath;
		if (seed is int s) UnityEngine.Random.InitState(s);
		Scenes.Register();
		Engine.Reset();
	}

	// Scene 0 is the boot scene, as when the game starts.
	public void Begin(int scene = 0)
	{
		Engine.LoadLevelNow(scene);
		Wait(1);
	}

	public void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Engine.FrameTime); i++) Engine.Frame();
	}

	// One command; returns what it prints.
	public string Do(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return "";
		string rest = line.Trim().Substring(words[0].Length).Trim();
		switch (words[0])
		{
			case "show": return TextScreen.Show();
			case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); return "";
			case "tap": return Swipe(new[] { rest });
			case "swipe": return Swipe(rest.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			case "key" when rest == "escape":
				Input.keysDown.Add(KeyCode.Escape);
				Engine.Frame();
				Input.keysDown.Clear();
				return "";
			case "tilt": return Tilt(rest);
			case "net" when rest == "on" || rest == "off":
				Application.internetReachability = rest == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
				return "";
			default: return "unknown command: " + line.Trim() + "\n";
		}
	}

	string Tilt(string how)
	{
		switch (how)
		{
			case "faceup": Input.deviceOrientation = DeviceOrientation.FaceUp; Input.gyro.gravity = new Vector3(0, 0, -1); break;
			case "portrait": Input.deviceOrientation = DeviceOrientation.Portrait; Input.gyro.gravity = new Vector3(0, -1, 0); break;
			case "upsidedown": Input.deviceOrientation = DeviceOrientation.PortraitUpsideDown; Input.gyro.gravity = new Vector3(0, 1, 0); break;
			default: return "tilt faceup, portrait or upsidedown\n";
		}
		return "";
	}

	// The finger goes down on the first object, across the others, and up on the last; a name may
	// hold spaces, so the longest run of words naming an object is taken.
	string Swipe(string[] words)
	{
		var points = new System.Collections.Generic.List<Vector3>();
		for (int i = 0; i < words.Length;)
		{
			int n = words.Length - i;
			Vector3? at = null;
			while (n > 0 && (at = Target(string.Join(" ", words.Skip(i).Take(n)))) is null) n--;
			if (n == 0) return "nothing to touch named " + words[i] + "\n";
			points.Add(Camera.main.WorldToScreenPoint(at.Value));
			i += n;
		}
		Touch(points[0], TouchPhase.Began);
		Touch(points[0], TouchPhase.Stationary);
		foreach (Vector3 p in points.Skip(1))
		{
			Touch(p, TouchPhase.Moved);
			Touch(p, TouchPhase.Stationary);
		}
		Input.touches = new Touch[0];
		Engine.Frame();
		return "";
	}

	static void Touch(Vector3 at, TouchPhase phase)
	{
		Input.touches = new[] { new Touch { position = at, phase = phase } };
		Engine.Frame();
	}

	// Where the named object is touched: its collider's centre, or else its position.
	static Vector3? Target(string name)
	{
		GameObject[] named = Engine.Objects.Where(o => o.name == name && o.activeInHierarchy).ToArray();
		Collider touchable = named.Select(o => o.GetComponent<Collider>()).FirstOrDefault(c => c != null);
		return touchable ? touchable.bounds.center : named.Length > 0 ? named[0].transform.position : null;
	}
}
