// Stand-in for the Unity engine's assets and built-in components (Unity is not rebuilt): nothing is
// drawn or heard; each keeps the state that the game sets and reads.
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset(string text) { this.text = text; }
	}

	public class AudioClip : Object
	{
		public bool isReadyToPlay = true;
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public Bounds bounds;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	// Nothing is downloaded here, so a clip from an address never becomes ready.
	public class WWW
	{
		string url;
		public WWW(string url) { this.url = url; }

		public AudioClip GetAudioClip(bool threeD, bool stream)
		{
			AudioClip clip = new AudioClip(url, 0);
			clip.isReadyToPlay = false;
			return clip;
		}
	}

	public static class Resources
	{
		// A file under the Resources folder beside the program, found without its extension; a missing one gives null.
		public static Object Load(string path)
		{
			string full = Path.Combine(System.AppContext.BaseDirectory, "Resources", path.TrimStart('/'));
			string dir = Path.GetDirectoryName(full), file = Path.GetFileName(full);
			string[] files = file.Length > 0 && Directory.Exists(dir) ? Directory.GetFiles(dir, file + ".*") : new string[0];
			return files.Length == 0 ? null : new AudioClip(file, 0);
		}
	}
}
