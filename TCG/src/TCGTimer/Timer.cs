using System;
using System.Collections.Generic;
using UnityEngine;

namespace TCGTimer
{
    /// <summary>
    /// Calls an action once after a delay in seconds of game time. Globals runs Update every frame;
    /// a listener is cancelled by disposing what AddTimeListener returns, or by its type.
    /// </summary>
    public static class Timer
    {
        class Listener : IDisposable
        {
            public Action action;
            public float time;
            public TimerListerType type;
            public bool removed;

            public void Dispose()
            {
                removed = true;
            }
        }

        static readonly List<Listener> ms_listeners = new List<Listener>();

        /// <summary>
        /// The server's current time stamp in seconds.
        /// </summary>
        public static int ServerTime
        {
            get { return TimeMgr.CurrentTime; }
        }

        public static IDisposable AddTimeListener(Action action, float delay, TimerListerType type = TimerListerType.NULL)
        {
            Listener listener = new Listener { action = action, time = Time.time + delay, type = type };
            ms_listeners.Add(listener);
            return listener;
        }

        /// <summary>
        /// Calls the action once the server's clock (TimeMgr.CurrentDateTime) reaches time.
        /// </summary>
        public static IDisposable AddTimeListener(Action action, DateTime time, TimerListerType type = TimerListerType.NULL)
        {
            return AddTimeListener(action, (float)(time - TimeMgr.CurrentDateTime).TotalSeconds, type);
        }

        public static void DeleteTimeListener(TimerListerType type)
        {
            foreach (Listener listener in ms_listeners)
            {
                if (listener.type == type)
                {
                    listener.removed = true;
                }
            }
        }

        public static void Update()
        {
            float now = Time.time;
            // Actions may add or delete listeners, so the due ones are taken first.
            List<Listener> due = ms_listeners.FindAll(listener => !listener.removed && listener.time <= now);
            foreach (Listener listener in due)
            {
                if (listener.removed)
                {
                    continue;
                }
                listener.removed = true;
                listener.action();
            }
            ms_listeners.RemoveAll(listener => listener.removed);
        }
    }
}
