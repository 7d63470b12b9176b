// Stand-in for the Unity engine: audio sources, clips and mixers. Nothing is heard; each keeps the
// state that the game's scripts set. Written from what the scripts, the start and the tests call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioClip : Object
	{
		public float length;

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = (float)lengthSamples / frequency };

		public override string ToString () => $"{name} {length} s";
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying { get; private set; }
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
		public override string ToString () => $"{base.ToString()} clip={clip?.name} pitch={pitch:F2} playing={isPlaying} rolloff={rolloffMode}";
	}

	public static class AudioListener
	{
		public static bool pause;
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		Dictionary<string, float> exposed = new Dictionary<string, float>();
		List<AudioMixerSnapshot> snapshots;
		internal AudioMixerSnapshot current;

		/// <summary>Stand-in only: the host makes a mixer with its exposed names and snapshots; the first is current.</summary>
		public AudioMixer (string name, string[] exposedParameters, params string[] snapshotNames)
		{
			this.name = name;
			foreach (string p in exposedParameters)
				exposed[p] = 0;
			snapshots = snapshotNames.Select(n => new AudioMixerSnapshot { name = n, audioMixer = this }).ToList();
			current = snapshots[0];
		}

		/// <summary>Only exposed names take a value.</summary>
		public bool SetFloat (string name, float value)
		{
			if (!exposed.ContainsKey(name))
				return false;
			exposed[name] = value;
			return true;
		}

		public bool GetFloat (string name, out float value) => exposed.TryGetValue(name, out value);
		public AudioMixerSnapshot FindSnapshot (string name) => snapshots.Find(s => s.name == name);
		public override string ToString () => name + " " + string.Join(" ", exposed.Select(p => p.Key + "=" + p.Value)) + " snapshot=" + current;
	}

	public class AudioMixerSnapshot : Object
	{
		public AudioMixer audioMixer;
		public void TransitionTo (float timeToReach) => audioMixer.current = this;
	}
}
