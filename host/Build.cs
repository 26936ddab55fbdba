// Helpers for building the scenes in code: what a scene file would hold, with blank placeholders
// for art and sound.
using System;
using UnityEngine;

static class Build
{
	public const int MenuLayer = 8;

	public static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		if (parent) go.layer = parent.layer;
		if (!active) go.SetActive(false);
		return go;
	}

	// The main camera, 10 units back, with the touch input on it.
	public static GameObject MainCamera(GameObject parent = null)
	{
		GameObject cam = Obj("Main Camera", 0, 0, parent);
		cam.tag = "MainCamera";
		cam.transform.localPosition = new Vector3(0, 0, -10);
		cam.Add<Camera>();
		cam.Add<TouchConvert>();
		return cam;
	}

	public static T Add<T>(this GameObject go) where T : Component, new() => go.AddComponent<T>();

	public static GameObject With<T>(this GameObject go, Action<T> set = null) where T : Component, new()
	{
		T c = go.AddComponent<T>();
		set?.Invoke(c);
		return go;
	}

	public static Renderer Visual(this GameObject go, int materials = 1, bool enabled = true)
	{
		Renderer r = go.GetComponent<Renderer>() ?? go.AddComponent<MeshRenderer>();
		r.materials = new Material[materials];
		for (int i = 0; i < materials; i++) r.materials[i] = new Material(go.name);
		r.enabled = enabled;
		return r;
	}

	public static TextMesh Label(this GameObject go, string text = "", bool visible = true)
	{
		go.Visual(1, visible);
		TextMesh t = go.AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	public static BoxCollider Touchable(this GameObject go, float width = 1.2f, float height = 1.2f, bool enabled = true)
	{
		BoxCollider c = go.AddComponent<BoxCollider>();
		c.size = new Vector3(width, height, 1);
		c.enabled = enabled;
		return c;
	}

	// A clip list as the scene's animations hold it; the first is the default clip.
	public static Animation Clips(this GameObject go, bool playAutomatically, params (string name, float length)[] clips)
	{
		Animation a = go.AddComponent<Animation>();
		a.playAutomatically = playAutomatically;
		foreach ((string name, float length) in clips) a.AddClip(new AnimationClip(name, length), name);
		return a;
	}

	public static AudioClip Sound(string name, float length = 0.5f) => AudioClip.Create(name, (int)(length * 44100), 1, 44100, false);

	public static AudioSource Audio(this GameObject go, AudioClip clip = null)
	{
		AudioSource s = go.AddComponent<AudioSource>();
		s.clip = clip;
		return s;
	}

	public static Texture2D Image(string name) => new Texture2D(1, 1) { name = name };

	// A GenericButton that sends its function to itself or to its parent when released over it.
	public static GameObject Button(string name, float x, float y, GameObject parent, string function, bool messageSelf = false, float width = 2.4f, float height = 1)
	{
		GameObject b = Obj(name, x, y, parent);
		b.Visual();
		b.Touchable(width, height);
		GenericButton g = b.Add<GenericButton>();
		g.functionToCall = function;
		g.messageSelf = messageSelf;
		return b;
	}

	public static Color Rgb(float r, float g, float b, float a = 1) => new Color(r, g, b, a);
}
