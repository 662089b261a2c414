// Stand-in for the Unity engine's sound and animation (not Unity): nothing plays. An AudioSource
// prints the clip it plays; an Animation holds its states and remembers the clip last started.
using System;

namespace UnityEngine {
	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

	public sealed class AudioClip : Object {
		public float length;
		public AudioClip (string name) { this.name = name; }
	}

	public sealed class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;

		void Print (AudioClip played) { Engine.Log("sound: " + (played != null ? played.name : "(none)") + " on " + gameObject.name); }
		public void Play () { isPlaying = true; Print(clip); }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { Print(clip); }
	}

	public sealed class AnimationClip : Object {
		public float length;
		public AnimationClip (string name, float length) { this.name = name; this.length = length; }
	}

	[Serializable]
	public sealed class AnimationState {
		public string name;
		public AnimationClip clip;
		public int layer;
		public WrapMode wrapMode;
		public Transform[] mixingTransforms = new Transform[0];
		public float length { get { return clip.length; } }
		public override string ToString () { return name; }

		public void AddMixingTransform (Transform mix) {
			Array.Resize(ref mixingTransforms, mixingTransforms.Length + 1);
			mixingTransforms[mixingTransforms.Length - 1] = mix;
		}
	}

	public sealed class Animation : Behaviour {
		public AnimationState[] states = new AnimationState[0];
		public string playing;

		public AnimationState this[string name] {
			get { return Array.Find(states, s => s.name == name); }
		}

		public void AddClip (AnimationClip clip, string newName) {
			Array.Resize(ref states, states.Length + 1);
			states[states.Length - 1] = new AnimationState { name = newName, clip = clip };
		}

		AnimationState Begin (string name) {
			AnimationState state = this[name];
			if (state != null) playing = name;
			return state;
		}

		public void CrossFade (string name) { Begin(name); }
		/// <summary>
		/// Unity waits for the others to finish and returns a new queued state; here this and
		/// PlayQueued switch playing at once and return the named state itself, ignoring fadeLength
		/// and the queue mode.
		/// </summary>
		public AnimationState CrossFadeQueued (string name, float fadeLength, QueueMode queue) { return Begin(name); }
		public AnimationState PlayQueued (string name, QueueMode queue) { return Begin(name); }
	}
}
