// Stand-in for the Unity engine's built-in components and assets: rendering, text, lights,
// particles and sprites are plain state holders; the camera is a plain orthographic mapping looking
// along +z; Animation clips run on their lengths and speeds; the Animator only stores parameters;
// an AudioSource's timeSamples advance 44100 a second while it plays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture
	{
		/// <summary>
		/// The width and height are ignored here; Unity creates a texture of that size.
		/// </summary>
		public Texture2D(int width, int height) { }
	}
	public class Sprite : Object { }
	public class Shader : Object { }

	public class TextAsset : Object
	{
		public string text { get; }
		public TextAsset(string text) { this.text = text; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Material(string name) { this.name = name; }
		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			foreach (var kv in source.colors) colors[kv.Key] = kv.Value;
		}
		public void SetColor(string propertyName, Color value) => colors[propertyName] = value;
		/// <summary>
		/// True only for colours set by SetColor on this material or copied from its source, unlike
		/// Unity, where the shader decides which properties exist.
		/// </summary>
		public bool HasProperty(string propertyName) => colors.ContainsKey(propertyName);
		public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out Color c) ? c : new Color(0, 0, 0, 0);
	}

	public class Renderer : Behaviour
	{
		public Material[] materials = { new Material("Default") };
		public string sortingLayerName;
		public int sortingOrder;
		/// <summary>
		/// Returns the stored material itself; in Unity, reading renderer.material hands back a
		/// copy made for that renderer.
		/// </summary>
		public Material material { get => materials[0]; set => materials[0] = value; }
		/// <summary>
		/// Bounds are a unit box at the position, scaled by lossyScale; Unity takes them from the
		/// mesh.
		/// </summary>
		public Bounds bounds => new Bounds(transform.position, transform.lossyScale);

		internal override Component CloneFor(GameObject owner)
		{
			Renderer r = (Renderer)base.CloneFor(owner);
			r.materials = materials.Select(m => new Material(m)).ToArray();
			return r;
		}
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1;
		public float range = 10;
	}

	public class LensFlare : Behaviour
	{
		public Color color = Color.white;
	}

	public class Collider : Behaviour
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public Bounds bounds => new Bounds(transform.position + center, Vector3.Scale(transform.lossyScale, size));
	}
	public class BoxCollider : Collider { }

	public class ParticleSystem : Component
	{
		public int emitted;
		public bool isPlaying;
		public void Emit(int count) => emitted += count;
		public void Play() => isPlaying = true;
	}

	public class ParticleEmitter : Component
	{
		public int emitted;
		public void Emit() => emitted++;
	}

	// A plain orthographic camera: orthographicSize world units from the centre to the top edge.
	public class Camera : Behaviour
	{
		public int cullingMask = -1;
		public float fieldOfView = 60;
		public float orthographicSize = 10;
		public float aspect => (float)Screen.width / Screen.height;
		public static Camera main => Engine.Objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		float UnitsPerPixel => 2 * orthographicSize / Screen.height;

		public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(
			transform.position.x + (p.x - Screen.width * 0.5f) * UnitsPerPixel,
			transform.position.y + (p.y - Screen.height * 0.5f) * UnitsPerPixel,
			transform.position.z + p.z);
		public Vector3 WorldToScreenPoint(Vector3 w) => new Vector3(
			(w.x - transform.position.x) / UnitsPerPixel + Screen.width * 0.5f,
			(w.y - transform.position.y) / UnitsPerPixel + Screen.height * 0.5f,
			w.z - transform.position.z);
		public Vector3 ViewportToWorldPoint(Vector3 v) => ScreenToWorldPoint(new Vector3(v.x * Screen.width, v.y * Screen.height, v.z));
		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 s = WorldToScreenPoint(w);
			return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 origin = ScreenToWorldPoint(new Vector3(p.x, p.y, 0));
			return new Ray(origin, Vector3.forward);
		}
	}

	public class AnimationEvent
	{
		public string functionName;
		public float time;
	}

	public class AnimationClip : Object
	{
		public float length;
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
		public void AddEvent(AnimationEvent evt) => events.Add(evt);
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		internal bool playing;
		public float time;
		public float speed = 1;
		public string name => clip.name;
		public float length => clip.length;
		public float normalizedTime { get => clip.length > 0 ? time / clip.length : 0; set => time = value * clip.length; }
	}

	// Clips play once: time runs with speed (negative runs back) and the clip stops past either
	// end, its time going back to the start. Events fire as the time passes them.
	public class Animation : Behaviour, IFrameAdvance
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;
		public bool playAutomatically = true;
		bool begun;

		public void AddClip(AnimationClip newClip, string newName)
		{
			states.Add(new AnimationState { clip = newClip });
			if (clip == null) clip = newClip;
		}
		public AnimationState this[string name] => states.FirstOrDefault(s => s.name == name);
		public bool isPlaying => states.Any(s => s.playing);
		public bool IsPlaying(string name) => this[name]?.playing == true;

		public bool Play() => clip != null && Play(clip.name);
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null) { Debug.LogError($"The animation state {animation} could not be played because it couldn't be found!"); return false; }
			begun = true;
			foreach (AnimationState s in states) if (s != state) s.playing = false;
			if (!state.playing && state.speed < 0 && state.time <= 0) state.time = state.length;
			state.playing = true;
			return true;
		}
		public void CrossFade(string animation) => Play(animation);
		/// <summary>
		/// Switches at once with no blending, unlike Unity, which fades over fadeLength.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) => Play(animation);
		public void Rewind(string name) { if (this[name] != null) this[name].time = 0; }
		public void Stop() { foreach (AnimationState s in states) { s.playing = false; s.time = 0; } }

		void IFrameAdvance.Advance(float dt)
		{
			if (!enabled) return;
			if (!begun && playAutomatically && clip != null) Play();
			begun = true;
			foreach (AnimationState s in states.Where(s => s.playing).ToArray())
			{
				float before = s.time;
				s.time += dt * s.speed;
				foreach (AnimationEvent e in s.clip.events)
					if (s.speed >= 0 ? before < e.time && e.time <= s.time : s.time <= e.time && e.time < before)
						SendMessage(e.functionName, SendMessageOptions.DontRequireReceiver);
				if (s.time >= s.length || s.time < 0) { s.playing = false; s.time = 0; }
			}
		}
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1;
		public string playing;
		public void SetBool(string name, bool value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;
		public void SetTrigger(string name) => parameters[name] = "trigger";
		public void SetFloat(string name, float value) => parameters[name] = value;
		public void Play(string stateName, int layer, float normalizedTime) => playing = stateName;
	}

	public class AudioClip : Object
	{
		public float length;
		/// <summary>
		/// Counts 44100 samples a second whatever frequency Create was given, unlike Unity: 22050
		/// samples at 22050 Hz give length 1, so samples is 44100 here but 22050 in Unity.
		/// </summary>
		public int samples => (int)(length * 44100);
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	public class AudioSource : Behaviour, IFrameAdvance
	{
		public AudioClip clip;
		public float pitch = 1;
		public float volume = 1;
		public bool loop;
		public bool playOnAwake = true;
		bool begun;
		public int timeSamples;
		public bool isPlaying { get; private set; }
		public readonly List<AudioClip> oneShots = new List<AudioClip>();
		/// <summary>
		/// Only records the clip; Unity plays it.
		/// </summary>
		public void PlayOneShot(AudioClip oneShot) => oneShots.Add(oneShot);
		public void Play() { if (clip != null) { isPlaying = true; timeSamples = 0; } }
		public void Stop() { isPlaying = false; timeSamples = 0; }
		public void Pause() => isPlaying = false;

		void IFrameAdvance.Advance(float dt)
		{
			if (!begun && playOnAwake) Play();
			begun = true;
			if (!isPlaying || !enabled) return;
			timeSamples += (int)Math.Round(44100 * dt);
			if (timeSamples < clip.samples) return;
			if (loop && clip.samples > 0) timeSamples %= clip.samples; else Stop();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
		public float fillAmount;
	}
}
