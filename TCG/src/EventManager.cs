/*
 * A static publish/subscribe registry maps each event type to a list of handler wrappers.
 * RegisterEvent creates the list on first use and returns a handle that can be disposed or added
 * to a collection for later cleanup. SendEvent logs the event, then invokes each handler from a
 * copy of the list. One-shot handlers remove themselves before running. Wrappers are matched
 * through EventHandler.Equals, which compares delegates.
 */
using System;
using System.Collections.Generic;

public static class EventManager
{
    private static readonly Dictionary<GameEvent.EventType, List<EventManager.EventHandler>> ms_EventListeners = new Dictionary<GameEvent.EventType, List<EventManager.EventHandler>>();

    public static EventManager.IEventHandle RegisterEvent(GameEvent.EventType eventType, Action<object[]> handler, bool isOnce = false)
    {
        List<EventManager.EventHandler> handlers = null;
        if (!ms_EventListeners.TryGetValue(eventType, out handlers))
        {
            handlers = new List<EventManager.EventHandler>();
            ms_EventListeners.Add(eventType, handlers);
        }
        EventManager.EventHandler eventHandler = new EventManager.EventHandler
        {
            m_eventType = eventType,
            m_handler = handler,
            m_isOnce = isOnce
        };
        // IndexOf relies on Equals, so registering the same delegate twice for one type returns
        // null and keeps a single entry.
        if (handlers.IndexOf(eventHandler) != -1)
        {
            return null;
        }
        handlers.Add(eventHandler);
        return eventHandler;
    }

    public static void UnRegisterEvent(GameEvent.EventType eventType, Action<object[]> handler)
    {
        List<EventManager.EventHandler> handlers;
        if (ms_EventListeners.TryGetValue(eventType, out handlers))
        {
            // A fresh wrapper serves as a search key because Remove matches on the delegate
            // through Equals; only the first match is removed.
            EventManager.EventHandler eventHandler = new EventManager.EventHandler
            {
                m_eventType = eventType,
                m_handler = handler
            };
            handlers.Remove(eventHandler);
        }
    }

    public static void UnRegisterEvent(GameEvent.EventType eventType)
    {
        List<EventManager.EventHandler> handlers;
        if (ms_EventListeners.TryGetValue(eventType, out handlers))
        {
            // The list is emptied but its key stays, so later registrations for this type reuse
            // it.
            handlers.Clear();
        }
    }

    public static void SendEvent(GameEvent.EventType eventType, params object[] args)
    {
        OutputEventLog(eventType, args);
        List<EventManager.EventHandler> handlers;
        if (ms_EventListeners.TryGetValue(eventType, out handlers))
        {
            // Iterating a copy lets one-shot handlers or Dispose change the list without breaking
            // the loop; a handler removed mid-dispatch still runs in this pass.
            EventManager.EventHandler[] snapshot = new EventManager.EventHandler[handlers.Count];
            handlers.CopyTo(snapshot);
            foreach (EventManager.EventHandler eventHandler in snapshot)
            {
                eventHandler.Call(args);
            }
        }
    }

    private static void OutputEventLog(GameEvent.EventType nEventType, params object[] args)
    {
        string argsText = "None";
        if (args != null && args.Length > 0)
        {
            argsText = string.Empty;
            foreach (object arg in args)
            {
                if (arg == null)
                {
                    continue;
                }
                // Null arguments are skipped and each kept one gets a trailing comma, so (3, null,
                // "x") gives "3,x,".
                argsText += arg.ToString() + ",";
            }
        }
        string message = "SendEvent : eventType = " + nEventType + "; args = " + argsText;
        if (nEventType == GameEvent.EventType.SOUND_FADING)
        {
            return;
        }
        // Types numbered 89 or below are not logged, nor is SOUND_FADING, though the message has
        // already been built.
        if ((int)nEventType <= 89)
        {
            return;
        }
        LogMgr.Log(message, UnityEngine.LogType.Log);
    }

    private class EventHandler : IDisposable, EventManager.IEventHandle
    {
        public Action<object[]> m_handler;

        public bool m_isOnce;

        public GameEvent.EventType m_eventType;

        public void Call(params object[] args)
        {
            if (this.m_handler == null)
            {
                return;
            }
            // Unregistering before the call means a handler that re-sends its own event is not
            // invoked a second time.
            if (this.m_isOnce)
            {
                EventManager.UnRegisterEvent(this.m_eventType, this.m_handler);
            }
            this.m_handler(args);
        }

        public override bool Equals(object obj)
        {
            EventManager.EventHandler eventHandler = obj as EventManager.EventHandler;
            // Two wrappers are equal when their delegates are equal, regardless of their once flag
            // or event type.
            return eventHandler != null && (this.m_handler == eventHandler.m_handler || base.Equals(obj));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public void Dispose()
        {
            // Removal goes by delegate, so this also drops an equal registration made through
            // another handle for the same type; nulling the handler turns later calls into no-ops.
            EventManager.UnRegisterEvent(this.m_eventType, this.m_handler);
            this.m_handler = null;
        }
        /// <summary>
        /// Gathering handles in a collection lets a caller dispose them together.
        /// </summary>
        public void AddTo(System.Collections.Generic.ICollection<IDisposable> Container)
        {
            Container.Add(this);
        }
    }

    public interface IEventHandle : IDisposable
    {
        void AddTo(System.Collections.Generic.ICollection<IDisposable> Container);
    }
}
