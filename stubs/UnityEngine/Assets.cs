// Stand-in for the Unity engine's assets and sound: no art or sound ships, so every asset is a
// blank placeholder named by its path, and every sound played is written to the log.
using System;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset = (Object)Activator.CreateInstance(systemTypeInstance, true);
			asset.name = path;
			return asset;
		}

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
	}

	public class Sprite : Object
	{
		public Rect rect { get; private set; } = new Rect(0, 0, 100, 100);

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { name = texture.name, rect = rect };
		}
	}

	public class Font : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }

		public float volume { get; set; } = 1f;

		public void Play() { Log(clip, ""); }

		public void PlayDelayed(float delay) { Log(clip, " after " + delay + " s"); }

		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { Log(clip, ""); }

		public void Stop() { }

		// A disabled source plays nothing.
		void Log(AudioClip clip, string when)
		{
			if (clip && isActiveAndEnabled) Debug.Log("[sound] " + clip.name + when);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}
}
