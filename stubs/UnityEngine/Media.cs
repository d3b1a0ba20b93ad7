// Stand-in for Unity's animation and audio (UnityEngine): animation states that play by Time.time (a Loop
// clip until stopped or replaced, a Once clip for its length), and audio sources that make no sound but
// play a clip for its length and keep, in order, what they were told to play.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationState
	{
		public WrapMode wrapMode;
		public float speed = 1;
		internal float mLength = 1;
	}

	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> mStates = new Dictionary<string, AnimationState>();
		string mPlaying;
		float mStart;
		public WrapMode wrapMode;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState lState;
				if (!mStates.TryGetValue(name, out lState)) mStates[name] = lState = new AnimationState();
				return lState;
			}
		}

		public bool Play(string animation)
		{
			mPlaying = animation;
			mStart = Time.time;
			return true;
		}

		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void Stop() { mPlaying = null; }
		public void SyncLayer(int layer) { }

		public bool IsPlaying(string name)
		{
			if (name == null || mPlaying != name) return false;
			AnimationState lState = this[name];
			WrapMode lMode = lState.wrapMode == WrapMode.Default ? wrapMode : lState.wrapMode;
			return lMode == WrapMode.Loop || Time.time - mStart < lState.mLength / lState.speed;
		}
	}

	public class AudioClip : Object
	{
		internal AudioClip(float lLength) { length = lLength; }
		public float length { get; private set; }
	}

	public class AudioSource : Component
	{
		float mStart;
		bool mPlaying;
		public AudioClip clip;
		public float volume = 1;
		// What the source was told to play, in order (clip names)
		public readonly List<string> played = new List<string>();

		public bool isPlaying { get { return mPlaying && clip != null && Time.time - mStart < clip.length; } }

		public void Play()
		{
			mPlaying = true;
			mStart = Time.time;
			if (clip != null) played.Add(clip.name);
		}

		public void Stop() { mPlaying = false; }

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip != null) played.Add(clip.name);
		}
	}
}
