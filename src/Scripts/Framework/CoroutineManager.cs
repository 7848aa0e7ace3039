/*
 * Runs each routine through a wrapper so it can be stopped and later resumed from the same point.
 * The stored IEnumerator keeps its progress, and only the Unity Coroutine handle is dropped on
 * stop. Ids start at 1 and grow. An entry is removed only when its routine runs to the end, and
 * delayed calls are ordinary routines built by delay_.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 协程管理: 在常驻物体上运行协程与延时调用, 以 id 管理;
/// stopCoroutine 停下协程但保留其进度, resumeCoroutine 可从停下处继续
/// </summary>
public class CoroutineManager : SingletonBehaviour<CoroutineManager>
{
	private class Entry
	{
		public IEnumerator routine;
		public Coroutine coroutine;
	}

	private readonly Dictionary<long, Entry> mEntries = new Dictionary<long, Entry>();
	private long mNextId = 1;

	public long startCoroutine(IEnumerator routine)
	{
		long id = mNextId++;
		Entry entry = new Entry();
		entry.routine = routine;
		mEntries[id] = entry;
		entry.coroutine = StartCoroutine(run(id, entry));
		return id;
	}

	public void stopCoroutine(long id)
	{
		Entry entry;
		if (mEntries.TryGetValue(id, out entry) && entry.coroutine != null)
		{
			StopCoroutine(entry.coroutine);
			entry.coroutine = null;
		}
	}

	public void resumeCoroutine(long id)
	{
		Entry entry;
		if (mEntries.TryGetValue(id, out entry) && entry.coroutine == null)
		{
			entry.coroutine = StartCoroutine(run(id, entry));
		}
	}

	public long delayedCall(float delay, Action callback)
	{
		return startCoroutine(delay_(delay, () => callback()));
	}

	public long delayedCall(float delay, Action<object> callback, object param)
	{
		return startCoroutine(delay_(delay, () => callback(param)));
	}

	private IEnumerator delay_(float delay, Action call)
	{
		yield return new WaitForSeconds(delay);
		call();
	}

	private IEnumerator run(long id, Entry entry)
	{
		// The stored enumerator is advanced here rather than handed to Unity directly, which is
		// what lets resumeCoroutine continue where a stop left off.
		while (entry.routine.MoveNext())
		{
			yield return entry.routine.Current;
		}
		mEntries.Remove(id);
	}
}
