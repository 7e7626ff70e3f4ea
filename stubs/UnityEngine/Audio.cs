// Stand-ins for Unity's audio and animation: an AudioSource keeps its volume and the last clip played; an
// Animator keeps its parameters and plays no clips.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		public float volume = 1f;

		public AudioClip lastPlayed { get; private set; }

		public void PlayOneShot(AudioClip c) { lastPlayed = c; }
	}

	public sealed class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
	}

	public class StateMachineBehaviour : Object { }
}
