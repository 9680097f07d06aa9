// Stands in for the Spine runtime (namespace Spine): AnimationState, TrackEntry, Animation, Skeleton, SkeletonData.
// No bones, slots or drawing: an animation is a name with a plain duration (1 second unless the skeleton
// data lists it with another). The state keeps the current entry of each track and raises Start, End
// and Complete; the owning component's Update advances it on the frame loop.
using System;
using System.Collections.Generic;

namespace Spine
{
	public delegate void TrackEntryDelegate(TrackEntry trackEntry);

	public class Animation
	{
		public Animation(string name, float duration)
		{
			Name = name;
			Duration = duration;
		}

		public string Name { get; private set; }
		/// Seconds of one play-through.
		public float Duration { get; set; }
	}

	public class SkeletonData
	{
		internal const float PlainDuration = 1f;

		/// The animations the skeleton is known to have. Empty unless the host lists them.
		public List<Animation> Animations { get; } = new List<Animation>();

		internal Animation FindAnimation(string animationName)
		{
			foreach (Animation a in Animations)
				if (a.Name == animationName) return a;
			return null;
		}
	}

	public class Skeleton
	{
		public Skeleton(SkeletonData data)
		{
			Data = data;
		}

		public SkeletonData Data { get; private set; }
	}

	public class TrackEntry
	{
		internal float trackTime;
		internal bool completed;

		internal TrackEntry(int trackIndex, Animation animation, bool loop)
		{
			TrackIndex = trackIndex;
			Animation = animation;
			Loop = loop;
		}

		public int TrackIndex { get; private set; }
		public Animation Animation { get; private set; }
		public bool Loop { get; set; }

		public override string ToString() { return Animation.Name; }
	}

	public class AnimationState
	{
		readonly SkeletonData data;
		readonly List<TrackEntry> tracks = new List<TrackEntry>();

		/// Raised when an entry becomes current (inside SetAnimation).
		public event TrackEntryDelegate Start;
		/// Raised when an entry is replaced or cleared.
		public event TrackEntryDelegate End;
		/// Raised when an entry reaches the end of its animation: once for a one-shot entry, at the end
		/// of every loop for a looping one.
		public event TrackEntryDelegate Complete;

		internal AnimationState(SkeletonData data)
		{
			this.data = data;
		}

		/// Plays the named animation on the track from its start, replacing the track's current entry.
		/// A name the skeleton data does not list plays with the plain duration; a null or empty name
		/// throws, as no skeleton has such an animation.
		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			if (animationName == null) throw new ArgumentNullException("animationName", "animationName cannot be null.");
			if (animationName.Length == 0) throw new ArgumentException("Animation not found: " + animationName, "animationName");
			Animation animation = data.FindAnimation(animationName) ?? new Animation(animationName, SkeletonData.PlainDuration);
			while (tracks.Count <= trackIndex) tracks.Add(null);
			TrackEntry previous = tracks[trackIndex];
			TrackEntry entry = new TrackEntry(trackIndex, animation, loop);
			tracks[trackIndex] = entry;
			if (Start != null) Start(entry);
			if (previous != null && End != null) End(previous);
			return entry;
		}

		/// The entry playing on the track, or null.
		public TrackEntry GetCurrent(int trackIndex)
		{
			return trackIndex < tracks.Count ? tracks[trackIndex] : null;
		}

		public void ClearTracks()
		{
			List<TrackEntry> cleared = new List<TrackEntry>(tracks);
			tracks.Clear();
			foreach (TrackEntry entry in cleared)
				if (entry != null && End != null) End(entry);
		}

		/// Advances every track by delta seconds and raises Complete where an animation reaches its end.
		/// A handler may set or clear tracks; a replaced entry stops there.
		internal void Update(float delta)
		{
			for (int i = 0; i < tracks.Count; i++)
			{
				TrackEntry entry = tracks[i];
				if (entry == null) continue;
				float duration = entry.Animation.Duration;
				float before = entry.trackTime;
				entry.trackTime += delta;
				int ends;
				if (entry.Loop)
					ends = duration > 0f ? (int)(entry.trackTime / duration) - (int)(before / duration) : 1;
				else
					ends = !entry.completed && entry.trackTime >= duration ? 1 : 0;
				if (!entry.Loop && ends > 0) entry.completed = true;
				for (int n = 0; n < ends && i < tracks.Count && tracks[i] == entry; n++)
					if (Complete != null) Complete(entry);
			}
		}
	}
}
