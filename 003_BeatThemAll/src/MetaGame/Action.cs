using System;
using System.Collections.Generic;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// The game's delayed and conditional actions, run by update once a frame (program.do_update).
    /// </summary>
    public sealed class Action
    {
        /// <summary>
        /// A fade of a screen; the handlers run, in the order they were added, when it ends.
        /// </summary>
        public sealed class FadeoutAction
        {
            public GameScreen screen;
            public float duration;
            public System.Action end_fadeout_handler;
        }

        sealed class Pending
        {
            public float remaining;
            public Func<bool> condition;
            public System.Action action;
        }

        static List<Pending> pendingList = new List<Pending>();

        /// <summary>
        /// Runs action once the given number of seconds of game time has passed.
        /// </summary>
        public static void delay_fixed(float seconds, System.Action action)
        {
            pendingList.Add(new Pending { remaining = seconds, action = action });
        }

        /// <summary>
        /// Runs action on the first update where condition holds.
        /// </summary>
        public static void when(Func<bool> condition, System.Action action)
        {
            pendingList.Add(new Pending { condition = condition, action = action });
        }

        public static void update(float dt)
        {
            // Actions added while running go to the next update.
            var due = new List<Pending>();
            foreach (var pending in pendingList)
            {
                pending.remaining -= dt;
                if (pending.condition != null ? pending.condition() : pending.remaining <= 0f)
                    due.Add(pending);
            }
            foreach (var pending in due)
            {
                pendingList.Remove(pending);
                pending.action();
            }
        }

        public static void clear()
        {
            pendingList.Clear();
        }
    }

    /// <summary>
    /// Runs a screen's actions.
    /// </summary>
    public sealed class ActionMgr
    {
        public void do_action(Action.FadeoutAction action)
        {
            Action.delay_fixed(action.duration, () => action.end_fadeout_handler?.Invoke());
        }
    }

    public static class Animation
    {
        /// <summary>
        /// Runs action once condition holds.
        /// </summary>
        public static void Do(Func<bool> condition, System.Action action)
        {
            Action.when(condition, action);
        }
    }

    /// <summary>
    /// A widget animation of a given duration, and the kinds of animation jobs.
    /// </summary>
    public sealed class Animator
    {
        public enum Kind { FadeIn, FadeOut, BlinkForeverSin }

        public static class FadeManager
        {
            public const Kind FadeIn = Kind.FadeIn;
            public const Kind FadeOut = Kind.FadeOut;
        }

        public static class BlinkManager
        {
            public const Kind BlinkForeverSin = Kind.BlinkForeverSin;
        }

        float duration;

        public Animator(float duration)
        {
            this.duration = duration;
        }

        public float get_duration() => duration;
    }

    /// <summary>
    /// The running widget animation jobs: fades end after their duration, blinks run until
    /// cleared.
    /// </summary>
    public sealed class AnimatedWidgetsManager
    {
        public sealed class Job
        {
            public Animator.Kind kind;
            public int elementId;
            public int layerId;
            public float delay;
            public float time;
            public float size;
        }

        public const float FadeDuration = 0.5f;
        public List<Job> jobList = new List<Job>();

        public void add_job(Animator.Kind kind, int elementId, int layerId, float delay, float time, float size)
        {
            jobList.Add(new Job { kind = kind, elementId = elementId, layerId = layerId, delay = delay, time = time, size = size });
        }

        public void update(float dt)
        {
            foreach (var job in jobList)
                job.time += dt;
            jobList.RemoveAll(job => job.kind != Animator.Kind.BlinkForeverSin && job.time - job.delay >= FadeDuration);
        }
    }
}
