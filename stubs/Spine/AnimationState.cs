// Stand-in for the Spine runtime: the animation state, which plays each track's animation for its length, then fires Complete and (when not looping) End.
using System.Collections.Generic;

namespace Spine
{
    public delegate void StartEndDelegate(AnimationState state, int trackIndex);

    public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);

    public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

    /// <summary>One animation playing on a track.</summary>
    public class TrackEntry
    {
        internal TrackEntry(int trackIndex, string animationName, bool loop, float duration)
        {
            TrackIndex = trackIndex;
            AnimationName = animationName;
            Loop = loop;
            EndTime = duration;
        }

        public int TrackIndex { get; private set; }
        public string AnimationName { get; private set; }
        public bool Loop { get; set; }
        public float Time { get; internal set; }
        public float EndTime { get; private set; }
        internal int loopCount;
    }

    public class AnimationState
    {
        /// <summary>Length of an animation that has no skeleton data behind it.</summary>
        public const float DefaultDuration = 1f;

        readonly List<TrackEntry> tracks = new List<TrackEntry>();

        public event StartEndDelegate Start;
        public event StartEndDelegate End;
        public event EventDelegate Event;
        public event CompleteDelegate Complete;

        public TrackEntry GetCurrent(int trackIndex)
        {
            return trackIndex < tracks.Count ? tracks[trackIndex] : null;
        }

        /// <summary>Plays the animation on the track from its start; an animation still on that track ends first.</summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            while (tracks.Count <= trackIndex)
                tracks.Add(null);
            var previous = tracks[trackIndex];
            var entry = new TrackEntry(trackIndex, animationName, loop, DefaultDuration);
            tracks[trackIndex] = entry;
            if (previous != null && End != null)
                End(this, trackIndex);
            if (Start != null && tracks[trackIndex] == entry)
                Start(this, trackIndex);
            return entry;
        }

        /// <summary>Moves each track on by delta seconds and fires the Complete and End that this passes (an animation without skeleton data has no events to fire).</summary>
        public void Update(float delta)
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                var entry = tracks[i];
                if (entry == null)
                    continue;
                entry.Time += delta;
                while (tracks[i] == entry && entry.Time >= entry.EndTime * (entry.loopCount + 1))
                {
                    entry.loopCount++;
                    if (Complete != null)
                        Complete(this, i, entry.loopCount);
                    if (tracks[i] != entry)
                        break;
                    if (!entry.Loop)
                    {
                        tracks[i] = null;
                        if (End != null)
                            End(this, i);
                        break;
                    }
                }
            }
        }

        public void ClearEventDelegate()
        {
            Event = null;
        }

        public void ClearEndDelegate()
        {
            End = null;
        }
    }
}
