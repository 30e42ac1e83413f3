// Stand-in for the Spine runtime (spine-csharp 2.x: AnimationState with per-track queues, TrackEntry,
// Event, Skeleton) and spine-unity's SkeletonAnimation. There is no skeleton data here: every animation
// lasts Animation.DefaultDuration seconds and has no timeline events, so only Start/End/Complete fire.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
	public class Animation
	{
		/// <summary>Host's part: how long every animation lasts, in seconds.</summary>
		public static float DefaultDuration = 1f;
		public string Name { get; private set; }
		public float Duration { get; set; }
		public Animation(string name, float duration) { Name = name; Duration = duration; }
		public override string ToString() { return Name; }
	}

	public class Event
	{
		public string Name { get; private set; }
		public int Int;
		public override string ToString() { return Name; }
	}

	public class Skin
	{
		public string Name { get; private set; }
		public Skin(string name) { Name = name; }
		public override string ToString() { return Name; }
	}

	public class Skeleton
	{
		public Skin Skin { get; private set; }
		/// <summary>Sets the skin by name (null for none); the skins are not known here, so any name is taken.</summary>
		public void SetSkin(string skinName) { Skin = skinName == null ? null : new Skin(skinName); }
	}

	public class TrackEntry
	{
		internal TrackEntry next;
		internal float lastTime = -1;
		public Animation Animation { get; internal set; }
		public bool Loop { get; set; }
		public float Delay { get; set; }
		public float Time { get; set; }
		public float EndTime { get; set; }
		public float TimeScale { get; set; } = 1f;
		public event AnimationState.StartEndDelegate Start, End;
		public event AnimationState.CompleteDelegate Complete;
		internal void OnStart(AnimationState s, int i) { if (Start != null) Start(s, i); }
		internal void OnEnd(AnimationState s, int i) { if (End != null) End(s, i); }
		internal void OnComplete(AnimationState s, int i, int count) { if (Complete != null) Complete(s, i, count); }
		public override string ToString() { return Animation == null ? "<none>" : Animation.Name; }
	}

	/// <summary>Tracks of entries; each track plays its current entry and then the entries queued after it.</summary>
	public class AnimationState
	{
		public delegate void StartEndDelegate(AnimationState state, int trackIndex);
		public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);
		public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);
		public event StartEndDelegate Start, End;
		public event EventDelegate Event;
		public event CompleteDelegate Complete;
		readonly List<TrackEntry> tracks = new List<TrackEntry>();
		public float TimeScale = 1f;

		public TrackEntry GetCurrent(int trackIndex) { return trackIndex < tracks.Count ? tracks[trackIndex] : null; }

		TrackEntry ExpandToIndex(int index)
		{
			while (tracks.Count <= index) tracks.Add(null);
			return tracks[index];
		}

		static TrackEntry NewEntry(string animationName, bool loop)
		{
			Animation a = new Animation(animationName, Animation.DefaultDuration);
			return new TrackEntry { Animation = a, Loop = loop, EndTime = a.Duration };
		}

		void SetCurrent(int index, TrackEntry entry)
		{
			TrackEntry current = ExpandToIndex(index);
			if (current != null)
			{
				current.OnEnd(this, index);
				if (End != null) End(this, index);
			}
			tracks[index] = entry;
			if (entry == null) return;
			entry.OnStart(this, index);
			if (Start != null) Start(this, index);
		}

		/// <summary>Plays the animation on the track now, dropping what was queued there.</summary>
		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			TrackEntry current = ExpandToIndex(trackIndex);
			if (current != null) current.next = null;
			TrackEntry entry = NewEntry(animationName, loop);
			SetCurrent(trackIndex, entry);
			return entry;
		}

		/// <summary>Queues the animation after the track's last entry; delay &lt;= 0 means when that entry ends.</summary>
		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
		{
			TrackEntry entry = NewEntry(animationName, loop);
			TrackEntry last = ExpandToIndex(trackIndex);
			if (last != null) { while (last.next != null) last = last.next; last.next = entry; }
			else tracks[trackIndex] = entry;
			if (delay <= 0) delay = last != null ? delay + last.EndTime : 0;
			entry.Delay = delay;
			return entry;
		}

		public void ClearTrack(int trackIndex)
		{
			if (trackIndex >= tracks.Count) return;
			TrackEntry current = tracks[trackIndex];
			if (current == null) return;
			current.OnEnd(this, trackIndex);
			if (End != null) End(this, trackIndex);
			tracks[trackIndex] = null;
		}

		/// <summary>Advances every track: Complete when an entry's end (or a loop) is passed, then the next queued entry starts after its delay; a finished entry with nothing queued ends.</summary>
		public void Update(float delta)
		{
			delta *= TimeScale;
			for (int i = 0; i < tracks.Count; i++)
			{
				TrackEntry current = tracks[i];
				if (current == null) continue;
				float last = Math.Max(current.lastTime, 0f);
				float time = current.Time + delta * current.TimeScale;
				float end = current.EndTime;
				current.Time = time;
				bool completed = current.Loop ? end > 0 && (int)(last / end) < (int)(time / end) : last < end && time >= end;
				if (completed)
				{
					int count = end > 0 ? (int)(time / end) : 1;
					current.OnComplete(this, i, count);
					if (Complete != null) Complete(this, i, count);
				}
				current.lastTime = time;
				TrackEntry next = current.next;
				if (next != null)
				{
					next.Time = time - next.Delay;
					if (next.Time >= 0) { float t = next.Time; SetCurrent(i, next); next.Time = t; next.lastTime = -1; }
				}
				else if (!current.Loop && time >= end) ClearTrack(i);
			}
		}

		public override string ToString()
		{
			List<string> names = new List<string>();
			foreach (TrackEntry t in tracks) if (t != null) names.Add(t.ToString());
			return names.Count == 0 ? "<none>" : string.Join(", ", names.ToArray());
		}
	}
}

/// <summary>spine-unity's component: a skeleton and its animation state, advanced each frame by Time.deltaTime * timeScale.</summary>
public class SkeletonAnimation : MonoBehaviour
{
	public float timeScale = 1f;
	public bool loop;
	public string initialSkinName;
	[SerializeField] string _animationName;
	Spine.Skeleton mSkeleton;
	Spine.AnimationState mState;

	public Spine.Skeleton skeleton { get { if (mSkeleton == null) Initialize(); return mSkeleton; } }
	public Spine.AnimationState state { get { if (mState == null) Initialize(); return mState; } }

	void Initialize()
	{
		mSkeleton = new Spine.Skeleton();
		if (!string.IsNullOrEmpty(initialSkinName)) mSkeleton.SetSkin(initialSkinName);
		mState = new Spine.AnimationState();
		if (!string.IsNullOrEmpty(_animationName)) mState.SetAnimation(0, _animationName, loop);
	}

	void Awake() { if (mState == null) Initialize(); }

	void Update() { state.Update(Time.deltaTime * timeScale); }
}
