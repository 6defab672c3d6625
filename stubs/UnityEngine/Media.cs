// Stand-in for Unity's art, animation and sound: every asset is a blank placeholder with a name;
// animations keep named states and their timing; sounds play nowhere and are recorded for the host.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { public float length = 1; }
	public class AnimationClip : Object { public float length = 1; }
	public class Material : Object
	{
		public Texture mainTexture;
	}

	// Blank, named placeholders, the same one for a name each time.
	internal static class Assets
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object> ();

		internal static T Get<T> (string name) where T : Object, new()
		{
			string key = typeof(T).Name + ":" + name;
			Object o;
			if (!cache.TryGetValue (key, out o)) {
				o = new T { name = name };
				cache [key] = o;
			}
			return (T)o;
		}
		internal static float Length (string clip)
		{
			Object o;
			return cache.TryGetValue ("AnimationClip:" + clip, out o) ? ((AnimationClip)o).length : 1f;
		}

		// A script's empty art fields get a placeholder named after the field, as a scene would have filled them.
		internal static void Fill (Component c)
		{
			if (!(c is MonoBehaviour)) return;
			foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				GUIStyle style = f.GetValue (c) as GUIStyle;
				if (style != null && style.name == "") style.name = f.Name;
				if (f.GetValue (c) != null) continue;
				Type t = f.FieldType;
				object v = null;
				if (t == typeof(Texture) || t == typeof(Texture2D)) v = Get<Texture2D> (f.Name);
				else if (t == typeof(AudioClip)) v = Get<AudioClip> (f.Name);
				else if (t == typeof(AnimationClip)) v = Get<AnimationClip> (f.Name);
				else if (t == typeof(Material)) v = Get<Material> (f.Name);
				else if (t == typeof(GUIStyle)) v = new GUIStyle { name = f.Name };
				else if (t == typeof(GUISkin)) v = GUISkin.Placeholder (f.Name);
				if (v != null) f.SetValue (c, v);
			}
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Any path gives a blank Texture2D named after the path, where Unity gives null when no
		/// asset is at that path, and the generic form gives null for any type that Texture2D
		/// cannot be cast to.
		/// </summary>
		public static Object Load (string path) { return Assets.Get<Texture2D> (path); }
		public static T Load<T> (string path) where T : Object { return Load (path) as T; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material materialValue;
		public Material material {
			get { if (materialValue == null) materialValue = new Material { name = go.name, mainTexture = Assets.Get<Texture2D> (go.name) }; return materialValue; }
			set { materialValue = value; }
		}
		internal override void CopyTo (Component c)
		{
			((Renderer)c).enabled = enabled;
			if (materialValue != null) ((Renderer)c).material = new Material { name = materialValue.name, mainTexture = materialValue.mainTexture };
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		internal override void CopyTo (Component c) { ((TextMesh)c).text = text; }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		internal override void CopyTo (Component c) { ((GUITexture)c).texture = texture; }
	}

	public class Camera : Behaviour
	{
	}

	public class AnimationState
	{
		public string name;
		public int layer;
		public float speed = 1, time;
		public WrapMode wrapMode;
		internal bool playing;
		internal Animation owner;
		public float length { get { return Assets.Length (name); } }
		public bool enabled { get { return playing; } set { playing = value; } }
		internal bool Running ()
		{
			WrapMode w = wrapMode == WrapMode.Default ? owner.wrapMode : wrapMode;
			return playing && (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever || Math.Abs (time) < length);
		}
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		public WrapMode wrapMode;
		public AnimationClip clip;

		/// <summary>
		/// An unknown name gets a new state here, where Unity gives null for a clip the animation
		/// does not hold.
		/// </summary>
		public AnimationState this [string name] {
			get {
				AnimationState s;
				if (!states.TryGetValue (name, out s)) {
					s = new AnimationState { name = name, owner = this };
					states [name] = s;
				}
				return s;
			}
		}
		public bool Play () { return clip != null && Play (clip.name); }
		public bool Play (string name) { return Play (name, PlayMode.StopSameLayer); }
		/// <summary>
		/// Always returns true and plays even a name it never held, where Unity returns false and
		/// plays nothing.
		/// </summary>
		public bool Play (string name, PlayMode mode)
		{
			AnimationState s = this [name];
			foreach (AnimationState o in states.Values)
				if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.playing = false; o.time = 0; }
			s.playing = true;
			s.time = 0;
			return true;
		}
		public void CrossFade (string name) { Play (name); }
		/// <summary>
		/// fadeLength is ignored: the state starts at once, where Unity blends over that time.
		/// </summary>
		public void CrossFade (string name, float fadeLength) { Play (name); }
		public void CrossFade (string name, float fadeLength, PlayMode mode) { Play (name, mode); }
		public bool IsPlaying (string name) { AnimationState s; return states.TryGetValue (name, out s) && s.Running (); }
		public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.Running ()) return true; return false; } }
		internal string Playing ()
		{
			List<string> names = new List<string> ();
			foreach (AnimationState s in states.Values) if (s.Running ()) names.Add (s.name);
			return string.Join (",", names);
		}
		internal void Advance (float dt)
		{
			foreach (AnimationState s in states.Values)
				if (s.playing) {
					s.time += dt * s.speed;
					if (!s.Running ()) s.playing = false;
				}
		}
		internal override void OnAdded () { if (clip != null) Play (); }
		internal override void CopyTo (Component c) { Animation a = (Animation)c; a.wrapMode = wrapMode; a.clip = clip; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake = true;
		public float volume = 1, pitch = 1;
		float endsAt = -1;
		public bool isPlaying { get { return endsAt >= 0 && (loop || Time.time < endsAt); } }
		public void Play ()
		{
			if (clip == null) return;
			endsAt = Time.time + clip.length / Math.Max (0.01f, Math.Abs (pitch));
			Engine.Sound (clip.name, this);
		}
		/// <summary>
		/// Does the same as Stop here, so playback position is lost, where Unity keeps it for
		/// UnPause.
		/// </summary>
		public void Pause () { endsAt = -1; }
		public void Stop () { endsAt = -1; }
		public void PlayOneShot (AudioClip c) { if (c != null) Engine.Sound (c.name, this); }
		/// <summary>
		/// volumeScale is ignored in this stub.
		/// </summary>
		public void PlayOneShot (AudioClip c, float volumeScale) { PlayOneShot (c); }
		public static void PlayClipAtPoint (AudioClip c, Vector3 position) { if (c != null) Engine.Sound (c.name, null); }
		public static void PlayClipAtPoint (AudioClip c, Vector3 position, float volume) { PlayClipAtPoint (c, position); }
		internal override void CopyTo (Component c)
		{
			AudioSource a = (AudioSource)c;
			a.clip = clip; a.loop = loop; a.playOnAwake = playOnAwake; a.volume = volume; a.pitch = pitch;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
