// Stand-in for the Spine runtime (Spine, Spine.Unity): skeletons and their animation state run on
// the Unity stand-in's frame loop. No skeleton art exists here, so skeleton data is a blank
// placeholder: an animation asked for by name is made on first use and lasts one second. A track
// that does not loop raises Complete when its animation ends; a looping one at the end of each loop.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Spine
{
    public class Animation
    {
        public Animation(string name, float duration) { Name = name; Duration = duration; }
        public string Name { get; }
        public float Duration { get; set; }
        public override string ToString() => Name;
    }

    public class Skin
    {
        public Skin(string name) { Name = name; }
        public string Name { get; }
        /// <summary>
        /// Does nothing in this stub; in the Spine runtime, AddSkin copies the other skin's
        /// attachments, bones and constraints into this one.
        /// </summary>
        public void AddSkin(Skin skin) { }
    }

    public class EventData
    {
        public EventData(string name) { Name = name; }
        public string Name { get; }
    }

    public class Event
    {
        public Event(float time, EventData data) { Time = time; Data = data; }
        public float Time { get; }
        public EventData Data { get; }
        public int Int { get; set; }
        public float Float { get; set; }
        public string String { get; set; }
        public override string ToString() => Data.Name;
    }

    /// <summary>Blank skeleton data: animations and skins are made as they are asked for by name.</summary>
    public class SkeletonData
    {
        public const float PlaceholderDuration = 1f;
        private readonly Dictionary<string, Animation> _animations = new Dictionary<string, Animation>();
        private readonly Dictionary<string, Skin> _skins = new Dictionary<string, Skin>();

        public string Name { get; set; }
        public IEnumerable<Animation> Animations => _animations.Values;
        public IEnumerable<Skin> Skins => _skins.Values;

        public Animation FindAnimation(string animationName)
        {
            if (string.IsNullOrEmpty(animationName)) return null;
            if (!_animations.TryGetValue(animationName, out var a))
                _animations[animationName] = a = new Animation(animationName, PlaceholderDuration);
            return a;
        }

        public Skin FindSkin(string skinName)
        {
            if (string.IsNullOrEmpty(skinName)) return null;
            if (!_skins.TryGetValue(skinName, out var s)) _skins[skinName] = s = new Skin(skinName);
            return s;
        }
    }

    public class Skeleton
    {
        public Skeleton(SkeletonData data) { Data = data; }
        public SkeletonData Data { get; }
        public Skin Skin { get; set; }
        public float ScaleX { get; set; } = 1f;
        public float ScaleY { get; set; } = 1f;
        public float X { get; set; }
        public float Y { get; set; }
        public float R { get; set; } = 1f;
        public float G { get; set; } = 1f;
        public float B { get; set; } = 1f;
        public float A { get; set; } = 1f;
        public void SetSkin(string skinName) => Skin = Data.FindSkin(skinName);
        public void SetSkin(Skin newSkin) => Skin = newSkin;
        /// <summary>
        /// These three setup-pose methods have empty bodies here, because the placeholder data has
        /// no bones or slots; in the Spine runtime they reset bones and slots to their setup
        /// values.
        /// </summary>
        public void SetToSetupPose() { }
        public void SetSlotsToSetupPose() { }
        public void SetBonesToSetupPose() { }
        public void SetColor(Color c) { R = c.r; G = c.g; B = c.b; A = c.a; }
        public Color GetColor() => new Color(R, G, B, A);
        /// <summary>
        /// Empty in this stub, so no bone world positions are ever computed; the Spine runtime
        /// calculates every bone's world transform here.
        /// </summary>
        public void UpdateWorldTransform() { }
    }

    public class TrackEntry
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

        public event TrackEntryDelegate Start, Interrupt, End, Dispose, Complete;
        public event TrackEntryEventDelegate Event;

        public int TrackIndex { get; internal set; }
        public Animation Animation { get; internal set; }
        public bool Loop { get; set; }
        public float TimeScale { get; set; } = 1f;
        public float TrackTime { get; set; }
        public float Delay { get; set; }
        public float MixDuration { get; set; }
        public float Alpha { get; set; } = 1f;
        public float AnimationEnd => Animation?.Duration ?? 0f;
        public float AnimationStart { get; set; }
        public float AnimationTime
        {
            get
            {
                if (Loop)
                {
                    float duration = AnimationEnd - AnimationStart;
                    return duration == 0f ? AnimationStart : TrackTime % duration + AnimationStart;
                }
                return System.Math.Min(TrackTime + AnimationStart, AnimationEnd);
            }
        }
        public bool IsComplete => TrackTime >= AnimationEnd;
        public TrackEntry Next { get; internal set; }

        internal void OnStart() => Start?.Invoke(this);
        internal void OnInterrupt() => Interrupt?.Invoke(this);
        internal void OnEnd() { End?.Invoke(this); Dispose?.Invoke(this); }
        internal void OnComplete() => Complete?.Invoke(this);
        internal void OnEvent(Event e) => Event?.Invoke(this, e);
        public override string ToString() => Animation?.Name ?? "<none>";
    }

    public class AnimationStateData
    {
        public AnimationStateData(SkeletonData skeletonData) { SkeletonData = skeletonData; }
        public SkeletonData SkeletonData { get; }
        public float DefaultMix { get; set; }
        /// <summary>
        /// The fromName, toName and duration arguments are ignored, so no mix time is stored and
        /// DefaultMix is never consulted; the Spine runtime records the mix for that pair of
        /// animations.
        /// </summary>
        public void SetMix(string fromName, string toName, float duration) { }
    }

    /// <summary>Tracks of animations, advanced by Update; raises the tracks' and its own events.</summary>
    public class AnimationState
    {
        private readonly List<TrackEntry> _tracks = new List<TrackEntry>();
        private readonly AnimationStateData _data;

        public AnimationState(AnimationStateData data) { _data = data; }

        public AnimationStateData Data => _data;
        public float TimeScale { get; set; } = 1f;

        public event TrackEntry.TrackEntryDelegate Start, Interrupt, End, Dispose, Complete;
        public event TrackEntry.TrackEntryEventDelegate Event;

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var a = _data.SkeletonData.FindAnimation(animationName) ?? throw new ArgumentException("Animation not found: " + animationName, nameof(animationName));
            return SetAnimation(trackIndex, a, loop);
        }

        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            if (animation == null) throw new ArgumentNullException(nameof(animation));
            while (_tracks.Count <= trackIndex) _tracks.Add(null);
            var old = _tracks[trackIndex];
            if (old != null)
            {
                old.OnInterrupt(); Interrupt?.Invoke(old);
                old.OnEnd(); End?.Invoke(old);
            }
            var entry = new TrackEntry { TrackIndex = trackIndex, Animation = animation, Loop = loop };
            _tracks[trackIndex] = entry;
            entry.OnStart();
            Start?.Invoke(entry);
            return entry;
        }

        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
            => AddAnimation(trackIndex, _data.SkeletonData.FindAnimation(animationName), loop, delay);

        public TrackEntry AddAnimation(int trackIndex, Animation animation, bool loop, float delay)
        {
            var current = GetCurrent(trackIndex);
            if (current == null) return SetAnimation(trackIndex, animation, loop);
            while (current.Next != null) current = current.Next;
            current.Next = new TrackEntry { TrackIndex = trackIndex, Animation = animation, Loop = loop, Delay = delay };
            return current.Next;
        }

        /// <summary>
        /// Here the track is just cleared: End fires at once, mixDuration is ignored and null is
        /// returned, whereas the Spine runtime queues an empty animation that mixes out over
        /// mixDuration and returns its TrackEntry.
        /// </summary>
        public TrackEntry SetEmptyAnimation(int trackIndex, float mixDuration) { ClearTrack(trackIndex); return null; }

        public TrackEntry GetCurrent(int trackIndex) => trackIndex < _tracks.Count ? _tracks[trackIndex] : null;

        public IEnumerable<TrackEntry> Tracks => _tracks;

        public void ClearTrack(int trackIndex)
        {
            var old = GetCurrent(trackIndex);
            if (old == null) return;
            _tracks[trackIndex] = null;
            old.OnEnd();
            End?.Invoke(old);
        }

        public void ClearTracks()
        {
            for (int i = 0; i < _tracks.Count; i++) ClearTrack(i);
        }

        public void Update(float delta)
        {
            for (int i = 0; i < _tracks.Count; i++)
            {
                var e = _tracks[i];
                if (e == null) continue;
                float before = e.TrackTime;
                e.TrackTime += delta * TimeScale * e.TimeScale;
                float end = e.AnimationEnd;
                bool completed = end <= 0 || (e.Loop
                    ? (int)(e.TrackTime / end) > (int)(before / end)
                    : before < end && e.TrackTime >= end);
                if (completed)
                {
                    e.OnComplete();
                    Complete?.Invoke(e);
                }
                if (e.Next != null && e.TrackTime >= end + e.Next.Delay && _tracks[i] == e)
                    SetAnimation(i, e.Next.Animation, e.Next.Loop);
            }
        }

        /// <summary>
        /// Empty in this stub, so track times never pose the skeleton; the Spine runtime applies
        /// each track's animations to the skeleton here.
        /// </summary>
        public void Apply(Skeleton skeleton) { }

        internal void RaiseEvent(TrackEntry entry, Event e)
        {
            entry.OnEvent(e);
            Event?.Invoke(entry, e);
        }
    }
}

namespace Spine.Unity
{
    public interface ISkeletonComponent { Skeleton Skeleton { get; } }
    public interface IAnimationStateComponent { Spine.AnimationState AnimationState { get; } }

    public class SkeletonDataAsset : ScriptableObject
    {
        private SkeletonData _data;
        public float scale = 0.01f;
        public SkeletonData GetSkeletonData(bool quiet) => _data ??= new SkeletonData { Name = name };
        public void Clear() => _data = null;
    }

    public class AnimationReferenceAsset : ScriptableObject
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string animationName;
        public Spine.Animation Animation => skeletonDataAsset?.GetSkeletonData(true).FindAnimation(animationName ?? name)
                                            ?? new Spine.Animation(animationName ?? name, SkeletonData.PlaceholderDuration);
        public static implicit operator Spine.Animation(AnimationReferenceAsset asset) => asset.Animation;
    }

    public class SkeletonRenderer : MonoBehaviour, ISkeletonComponent
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName;
        public bool valid => skeleton != null;
        public Skeleton skeleton { get; protected set; }
        public Skeleton Skeleton { get { if (skeleton == null) Initialize(false); return skeleton; } }
        public SkeletonDataAsset SkeletonDataAsset => skeletonDataAsset;

        public virtual void Initialize(bool overwrite, bool quiet = false)
        {
            if (skeleton != null && !overwrite) return;
            if (skeletonDataAsset == null) skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
            skeleton = new Skeleton(skeletonDataAsset.GetSkeletonData(quiet));
            if (!string.IsNullOrEmpty(initialSkinName)) skeleton.SetSkin(initialSkinName);
        }

        public virtual void ClearState() { }
    }

    public class SkeletonAnimation : SkeletonRenderer, IAnimationStateComponent
    {
        private Spine.AnimationState _state;
        public bool loop;
        public float timeScale = 1f;

        public Spine.AnimationState state { get { if (_state == null) Initialize(false); return _state; } }
        public Spine.AnimationState AnimationState => state;

        public string AnimationName
        {
            get => state.GetCurrent(0)?.Animation?.Name;
            set
            {
                if (string.IsNullOrEmpty(value)) state.ClearTrack(0);
                else if (AnimationName != value) state.SetAnimation(0, value, loop);
            }
        }

        public override void Initialize(bool overwrite, bool quiet = false)
        {
            if (_state != null && !overwrite) return;
            base.Initialize(true, quiet);
            _state = new Spine.AnimationState(new AnimationStateData(skeleton.Data));
        }

        public override void ClearState() => _state?.ClearTracks();

        protected virtual void Update() => state.Update(Time.deltaTime * timeScale);
    }

    public class SkeletonGraphic : UnityEngine.UI.MaskableGraphic, ISkeletonComponent, IAnimationStateComponent
    {
        private Spine.AnimationState _state;
        private Skeleton _skeleton;
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName;
        public string startingAnimation;
        public bool startingLoop;
        public float timeScale = 1f;

        public Skeleton Skeleton { get { if (_skeleton == null) Initialize(false); return _skeleton; } }
        public Spine.AnimationState AnimationState { get { if (_state == null) Initialize(false); return _state; } }

        public void Initialize(bool overwrite)
        {
            if (_state != null && !overwrite) return;
            if (skeletonDataAsset == null) skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
            _skeleton = new Skeleton(skeletonDataAsset.GetSkeletonData(true));
            if (!string.IsNullOrEmpty(initialSkinName)) _skeleton.SetSkin(initialSkinName);
            _state = new Spine.AnimationState(new AnimationStateData(_skeleton.Data));
        }

        protected virtual void Update() => AnimationState.Update(Time.deltaTime * timeScale);

        /// <summary>Drops the built skeleton and animation state; Initialize builds them again.</summary>
        public void DestroySkeleton() { _skeleton = null; _state = null; }
    }
}

namespace Spine.Unity.AttachmentTools { }
