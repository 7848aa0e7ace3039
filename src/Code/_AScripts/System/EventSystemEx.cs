/*
 * Thin wrapper that forwards listener registration and broadcasts to one EventHandler; after
 * Destory the handler is null, so any further call throws NullReferenceException.
 */
using UnityEngine;

public class EventSystemEx
{
    protected EventHandler mEventCollector;
    public EventSystemEx()
    {
        mEventCollector = new EventHandler();
    }

    public void Destory() 
    {
        mEventCollector.ClearAll();
        mEventCollector = null;
    }

    public void AddEventListen(string _name, Event_Void_EventHandlerParam _callback)
    {
        mEventCollector.AddEventListen(_name, _callback);
    }

    public void DeleteEventListen(string _name, Event_Void_EventHandlerParam _callback)
    {
        mEventCollector.DeleteEventListen(_name, _callback);
    }

    /// <summary>
    /// _pa defaults to null, so an event can be broadcast with no payload.
    /// </summary>
    public void BroadcastEvent(string _name, object _pa = null)
    {
        mEventCollector.BroadcastEvent(_name, _pa);
    }

    
}
