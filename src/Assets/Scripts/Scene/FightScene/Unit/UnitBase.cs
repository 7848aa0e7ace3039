/*
 * Base for battle units, holding the id, name, job, and the active and pause flags. Each instance
 * creates its own EventHandler in the constructor and forwards listen, unlisten and broadcast
 * calls to it, so events reach only listeners on that same unit.
 */
using System;
using UnityEngine;

public class UnitBase
{
	public int mID;

	public string mName;

	public bool isAvtive;

	protected bool isPause;

	public UnitJobEnum mJobEnum;

	protected EventHandler mEventCollector;

	public UnitBase()
	{
		this.mEventCollector = new EventHandler();
		this.isAvtive = true;
	}

	public void AddEventListen(string _name, Event_Void_EventHandlerParam _callback)
	{
		this.mEventCollector.AddEventListen(_name, _callback);
	}

	public void DeleteEventListen(string _name, Event_Void_EventHandlerParam _callback)
	{
		this.mEventCollector.DeleteEventListen(_name, _callback);
	}

	public void BroadcastEvent(string _name, object _pa)
	{
		this.mEventCollector.BroadcastEvent(_name, _pa);
	}
}
