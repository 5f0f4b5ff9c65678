// Stand-in for Unity: Resources read from files beside the program, textures, text assets, and
// sound and film that play for the length their WAV header gives, in unscaled time.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		/// <summary>
		/// Finds Resources/path with the extension of the asked type; nothing found gives null.
		/// </summary>
		public static T Load<T> (string path) where T : Object
		{
			Type type = typeof(T);
			string extension = type == typeof(TextAsset) ? ".txt" : typeof(Texture).IsAssignableFrom (type) && type != typeof(MovieTexture) ? ".png" : ".wav";
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + extension);
			if (!File.Exists (file)) return null;
			string name = Path.GetFileName (path);
			if (type == typeof(TextAsset)) return (T)(Object)new TextAsset { name = name, text = File.ReadAllText (file) };
			if (type == typeof(AudioClip)) return (T)(Object)AudioClip.FromWav (name, file);
			if (type == typeof(MovieTexture)) return (T)(Object)new MovieTexture { name = name, audioClip = AudioClip.FromWav (name, file) };
			return (T)(Object)new Texture2D (1, 1) { name = name };
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height)
		{
		}
	}

	public class AudioClip : Object
	{
		public float length;

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}

		/// <summary>
		/// The length is the data chunk's size over the byte rate of the fmt chunk.
		/// </summary>
		internal static AudioClip FromWav (string name, string file)
		{
			byte[] wav = File.ReadAllBytes (file);
			int byteRate = 0, dataSize = 0;
			for (int at = 12; at + 8 <= wav.Length; at += 8 + BitConverter.ToInt32 (wav, at + 4)) {
				string id = System.Text.Encoding.ASCII.GetString (wav, at, 4);
				if (id == "fmt ") byteRate = BitConverter.ToInt32 (wav, at + 16);
				if (id == "data") dataSize = BitConverter.ToInt32 (wav, at + 4);
			}
			return new AudioClip { name = name, length = byteRate == 0 ? 0 : (float)dataSize / byteRate };
		}
	}

	/// <summary>
	/// Plays its clip from Play until the clip's length has passed or Stop.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1.0f;
		float endTime;

		public bool isPlaying {
			get { return clip && Time.unscaledTime < endTime; }
		}

		public void Play ()
		{
			if (clip) endTime = Time.unscaledTime + clip.length;
		}

		public void Stop ()
		{
			endTime = 0;
		}
	}

	/// <summary>
	/// A film whose picture is not drawn here: it plays for the length of its sound track.
	/// </summary>
	public class MovieTexture : Texture
	{
		public AudioClip audioClip;
		float endTime;

		public bool isPlaying {
			get { return Time.unscaledTime < endTime; }
		}

		public void Play ()
		{
			endTime = Time.unscaledTime + audioClip.length;
		}

		public void Stop ()
		{
			endTime = 0;
		}
	}
}
