/*
 * Plays keyframed cutscenes. The data gives the length in frames, loop and start-paused flags, and
 * tracks that each hold one keyframe array per TrackTypeEnum value (offset, color, scale, cursor).
 * new_instance prepares every track with init. Each update of the instance adds frame time to
 * accumulatedTime and, when selfHandleTiming is set, turns it into a 0 to 1 fraction of the
 * length; every track then blends each of its keyframe arrays into its _blendedKeyframe slot. At
 * the end the instance restarts or sets isCutsceneFinished; drawing does nothing.
 */
using CommonLib;
using static CommonLib.math;

namespace BeatThemAll
{
    [Tag(16, "Cutscene")]
    public sealed partial class GuiCutsceneData : GuiNodeData
    {
        [Tag(1)] public int                     cutsceneGlobalDuration;
        [Tag(2)] public bool                    loop;                    // repeat once the cutscene finished
        [Tag(3)] public bool                    startPaused;             // when the cutscene instantiate it will be freezed at time zero
        [Tag(6)] public CutsceneTrack[]         cutsceneTrackArray;      // collection of per object behaviour timelines

        /// <summary>
        /// Converts frames to seconds by dividing by 60, so 120 frames gives 2.0.
        /// </summary>
        public float DurationInSeconds => (float)cutsceneGlobalDuration / 60f;

        /// <summary>
        /// The tracks are made ready (init) each time an instance is made.
        /// </summary>
        public override GuiNodeInstance new_instance()
        {
            // init runs again for each new instance, so blends left from an earlier instance are
            // dropped. A null track array is skipped.
            if (cutsceneTrackArray != null)
                foreach (var track in cutsceneTrackArray)
                    track.init();
            return init_instance(new GuiCutsceneInstance());
        }

        public enum TrackTypeEnum
        {
            offset,     // maniulate the widget offset from the top left container orig.
            color, 
            scale,
            cursor,        
            count,      // maximum
       }

        public sealed partial class CutsceneTrack
        {
            /// <summary>
            /// Holds one slot per track type, filled by the write-only properties below. Slots that
            /// no data sets stay null until init.
            /// </summary>
            public IKeyframe[][] _keyframeTrackArray = new IKeyframe[(int)TrackTypeEnum.count][];
            /// <summary>
            /// Uses the same indexing as _keyframeTrackArray. Each slot is created on first use in
            /// updateTrackValue with the runtime type of that track's keyframes, then reused.
            /// </summary>
            public Keyframe[]    _blendedKeyframe;

            #region Prefab accessors

            [Tag(1)] public string targetGui;
            [Tag(5)] public string trackName;

            /// <summary>
            /// Only setters exist, so the keyframes are read back through _keyframeTrackArray.
            /// </summary>
            [Tag(2)] public Keyframe.Offset[] OffsetKeyframeArray { set => _keyframeTrackArray[(int)TrackTypeEnum.offset] = value; }
            [Tag(3)] public Keyframe.Color[]  ColorKeyframeArray  { set => _keyframeTrackArray[(int)TrackTypeEnum.color] = value; }   
            [Tag(4)] public Keyframe.Scale[]  ScaleKeyframeArray  { set => _keyframeTrackArray[(int)TrackTypeEnum.scale] = value; }
            [Tag(6)] public Keyframe.Cursor[] CursorKeyframeArray { set => _keyframeTrackArray[(int)TrackTypeEnum.cursor] = value; }        
            #endregion

            [M(O.NoInlining)] public void init()
            {
                // Empty arrays replace null slots so updateTrackValue can test Length, and all
                // blended slots go back to null.
                var count               = (int)TrackTypeEnum.count;
                this._blendedKeyframe   = new Keyframe[count];
                for (var i = 0; i < count; i++)
                {
                    if (_keyframeTrackArray[i] == null) _keyframeTrackArray[i] = new IKeyframe[0];
                    _blendedKeyframe[i]    = null;
                }
            }
            
            /// <summary>
            /// Blends the two keyframes of the track around the relative time (keyframe times are
            /// frames of the whole cutscene), eased by the first one's curve, into
            /// _blendedKeyframe. Before the first or after the last keyframe, that one holds.
            /// </summary>
            [M(O.NoInlining)] public void updateTrackValue(TrackTypeEnum track, float time, GuiCutsceneData cutsceneData)
            {
                var keyframes = _keyframeTrackArray[(int)track];
                if (keyframes.Length == 0) return;
                // Relative time multiplied by the length in frames: 0.5 of 120 gives frame 60.
                var frame = time * cutsceneData.cutsceneGlobalDuration;
                var next = 0;
                while (next < keyframes.Length && keyframes[next].Time <= frame) next++;
                // Before the first keyframe, next is 0 and both sides are keyframe 0. Past the
                // last keyframe, next equals Length and both sides are the last one.
                var prevKeyframe = (Keyframe)keyframes[next == 0 ? 0 : next - 1];
                var nextKeyframe = (Keyframe)keyframes[next == keyframes.Length ? next - 1 : next];
                var span = nextKeyframe.Time - prevKeyframe.Time;
                // In the example, (60 - 40) / 60 = 0.333 goes through the first keyframe's ease
                // curve. When both sides are the same keyframe, span is 0 and the ratio is 0,
                // which also avoids dividing by zero.
                var mixRatio = span > 0 ? CommonLib.Curve.CurveKeyResolver.Default.resolveF((frame - prevKeyframe.Time) / span, prevKeyframe.easeType) : 0f;
                // Activator.CreateInstance needs a public parameterless constructor on the
                // keyframe subtype.
                _blendedKeyframe[(int)track] ??= (Keyframe)System.Activator.CreateInstance(prevKeyframe.GetType());
                // set_mix casts both keyframes to its own subtype, so one track array has to hold
                // a single keyframe kind.
                _blendedKeyframe[(int)track].set_mix(prevKeyframe, nextKeyframe, mixRatio);
            }
        }

        public abstract partial class Keyframe : IKeyframe
        {
            [Tag(5)] public CurveKeyTypeEnum easeType;
            /// <summary>
            /// A frame within the whole cutscene, compared with time * cutsceneGlobalDuration.
            /// </summary>
            [Tag(1)] public int Time { get => time; set => time = value; }
            public virtual void clear() => time = 0;

            public abstract void set_mix(Keyframe prevKeyframe, Keyframe nextKeyframe, float mixRatio);

            public CurveKeyTypeEnum CurveKeyType => easeType; // for IKeyframe
            /// <summary>
            /// Each subtype returns its value boxed as object.
            /// </summary>
            public virtual object Value { get; }

            int time;
            
            #region Subtypes
            [Tag(2)] public sealed partial class Offset : Keyframe
            {
                Vec2 offsetValue;
                /// <summary>
                /// Write-only; the value is read back through Value or blended in set_mix.
                /// </summary>
                [Tag(1)] public Vec2 positionOffset { set => offsetValue = value; }
                public sealed override void clear() => offsetValue = new Vec2();
                public sealed override void set_mix(Keyframe prevKeyframe, Keyframe nextKeyframe, float mixRatio)
                {
                    var prevVal = ((Offset)prevKeyframe).offsetValue;
                    var nextVal = ((Offset)nextKeyframe).offsetValue;
                    // Linear mix at the eased ratio: 0 gives the previous value and 1 gives the
                    // next.
                    this.offsetValue = FloatMath.Lerp(prevVal, nextVal, mixRatio);
                }
                public sealed override object Value => offsetValue;
            }
            
            [Tag(3)] public sealed partial class Color : Keyframe
            {
                [Tag(1)] public Color_s color;
                public sealed override void clear() => color = new Color_s();
                public sealed override void set_mix(Keyframe prevKeyframe, Keyframe nextKeyframe, float mixRatio)
                {
                    var prevVal = ((Color)prevKeyframe).color;
                    var nextVal = ((Color)nextKeyframe).color;
                    color       = FloatMath.Lerp(prevVal, nextVal, mixRatio);
                }
                public sealed override object Value => color;
            }

            [Tag(4)] public sealed partial class Scale : Keyframe
            {
                [Tag(1)] public Vec2 scale;
                /// <summary>
                /// Clears to unit scale rather than zero.
                /// </summary>
                public sealed override void clear() => scale = new Vec2(1, 1);
                public sealed override void set_mix(Keyframe prevKeyframe, Keyframe nextKeyframe, float mixRatio)
                {
                    var prevVal = ((Scale)prevKeyframe).scale;
                    var nextVal = ((Scale)nextKeyframe).scale;
                    scale       = FloatMath.Lerp(prevVal, nextVal, mixRatio);
                }
                public sealed override object Value => scale;
            }
            
            [Tag(6)] public sealed partial class Cursor : Keyframe
            {
                [Tag(1)] public float cursor;
                public sealed override void clear() => cursor = 0f;
                public sealed override void set_mix(Keyframe prevKeyframe, Keyframe nextKeyframe, float mixRatio)
                {
                    var prevVal = ((Cursor)prevKeyframe).cursor;
                    var nextVal = ((Cursor)nextKeyframe).cursor;
                    this.cursor = FloatMath.Lerp(prevVal, nextVal, mixRatio);
                }
                public sealed override object Value => cursor;
            }
            #endregion
        }
    }

    [Tag(16)] public sealed class GuiCutsceneInstance : GuiNodeInstance
    {
        public bool isCutsceneFinished; //is the current cutscene is finished.
        public float accumulatedTime; // The accumulated time since the cutscene has started.
        public bool isPaused;
     
        /// <summary>
        /// When false, update still accumulates time but neither blends tracks nor handles the end.
        /// </summary>
        public bool selfHandleTiming;
        /// <summary>
        /// Makes update call Start once even if transient_init has not run.
        /// </summary>
        bool inited;

        #region Prefab and draw functions
        public sealed override Vec2 LocalSize => Vec2.zero;
        
        public GuiCutsceneData.Keyframe[] _blendedKeyframe;
        
        /// <summary>
        /// accumulatedTime is left as it is, so a loop restart keeps its overshoot. isPaused is
        /// reset from startPaused on every call, including each loop restart.
        /// </summary>
        [M(O.NoInlining)] public void Start()
        {
            isCutsceneFinished = false;
            isPaused           = ((GuiCutsceneData)this._data).startPaused;
        }

        [M(O.NoInlining)] public sealed override void transient_init(GuiNodeData data, GuiNodeInstance parent)
        {
            Start();
        }
        
        [M(O.NoInlining)] public sealed override void update(GuiNodeData data, GuiNodeInstance parent)
        {
            if(inited == false) { Start(); inited = true; }
            var node          = (GuiCutsceneData)this._data;
            var hasTrackArray = node.cutsceneTrackArray != null;
            // This if has no braces and takes the next if as its body. The block therefore runs
            // only while the cutscene is not finished and has tracks, so a finished cutscene stops
            // accumulating time.
            if(!isCutsceneFinished && hasTrackArray)

            if(hasTrackArray)
            {
                // Paused instances keep their time but still run the blending below.
                if(!isPaused) accumulatedTime += Time.DeltaSec;
                if(selfHandleTiming)
                {
                    // Example: a 2-second cutscene (120 frames) with 0.5 s accumulated gives 0.25.
                    var relativeTime = accumulatedTime / node.DurationInSeconds;
                    if(relativeTime < 1f)
                    {
                        var count = (int)GuiCutsceneData.TrackTypeEnum.count;
                        // The outer loop covers track types and the inner loop covers tracks.
                        // Types with no keyframes return at once inside updateTrackValue.
                        for(var i = 0; i < count; i++)
                            foreach(var track in node.cutsceneTrackArray)
                                track.updateTrackValue((GuiCutsceneData.TrackTypeEnum)i, relativeTime, node);
                    }
                    else
                    {
                        if(node.loop) // restart
                        {
                            // Subtracting the length keeps the overshoot, so 2.1 s on a 2 s
                            // cutscene restarts at 0.1 s.
                            accumulatedTime -= node.DurationInSeconds;
                            Start();
                        }
                        else
                        {
                            // By the check above, no further time or blending happens after this.
                            isCutsceneFinished = true;
                        }
                    }
                }
            }
        }

        [M(O.NoInlining)] protected sealed override void internal_draw(GuiNodeInstance.DrawingContext_s context)
        {
        }
        #endregion
    }
}
