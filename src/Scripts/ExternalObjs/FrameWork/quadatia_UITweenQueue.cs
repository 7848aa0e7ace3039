/*
 * Plays a list of tweens one after another: the current tween's OnComplete is hooked to TweenNext,
 * which unhooks it and starts the next. After the last one OnComplete fires, and the queue
 * restarts while RepeatCount allows; a negative count loops forever.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZUITweenQueue : MonoBehaviour {
	public List<ZUITween> TweenQueue = new List<ZUITween>();
	public bool StartOnStart = false;
	public int RepeatCount = 0;

	public ZUITween.OnTweenComplete OnComplete;

	private bool started = false;

	private int didTimes = 0;
	private int index = 0;

	

	void TweenNext() {
		TweenQueue[index].OnComplete -= TweenNext;
		index ++;

		if (index < TweenQueue.Count) {
			TweenQueue[index].OnComplete += TweenNext;
			TweenQueue[index].Begin();
		} else {
			OnFinish();

			if (RepeatCount < 0) {
				// loop 
				RepeatQueue();
			} else if(didTimes < RepeatCount){
				// RepeatCount counts extra passes: with 2 the queue plays three times, as didTimes
				// goes 0 to 1 to 2.
				didTimes ++;
				RepeatQueue();
			}
		}
	}

	void Start() {
		if (StartOnStart) {
			Begin();
		}
	}

	void RepeatQueue(int idx = 0, float time = 0) {
		if (TweenQueue == null || TweenQueue.Count < 1) {
			return;
		}
		idx = Mathf.Clamp(idx, 0, TweenQueue.Count - 1);
		index = idx;
		TweenQueue[index].OnComplete += TweenNext;
		TweenQueue[index].Begin();
		// SetTime follows Begin because Begin resets the elapsed time to zero.
		TweenQueue[index].SetTime(time);
		started = true;
	}

	public void Begin() {
		didTimes = 0;
		RepeatQueue();
	}

	public void Reset() {
		Finsh();
		foreach (var t in TweenQueue) {
			t.Reset ();
			t.OnComplete -= TweenNext;
		}
	}

	public void BeginWith(int index, float time = 0) {
		didTimes = 0;
		RepeatQueue(index, time);
	}

	public bool IsFinished() {
		return !started;
	}

	public void Finsh() {
		if (started) {
			OnFinish();
		}
	}

	void OnFinish() {
		started = false;
		
		if (OnComplete != null) {
			OnComplete();
		}
	}
}
