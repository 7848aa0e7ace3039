/*
 * Drives a time-based change on a UI object from FixedUpdate; subclasses supply the start state in
 * Begin, each step's value in UpdateTarget, and the end state plus the OnComplete call in
 * OnFinish. Time counts from Begin, including an optional delay, and the tween ends once it passes
 * Duration plus delay.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class ZUITween : MonoBehaviour {
	public enum Method {
		Linear,
		EaseIn,
		EaseOut,
		EaseInOut
	}

	public delegate void OnTweenComplete();

	public OnTweenComplete OnComplete;

	public bool StartOnStart = false;
	public Method method = Method.Linear;
	public float Duration = 0.25f;

	protected float flowedTime = 0.0f;

	protected Graphic target;
	protected bool started = false;
	protected float delayTime = 0f;

	public abstract void Reverse();

	protected abstract void OnFinish();

	protected abstract void UpdateTarget(float value);

	protected virtual void Awake() {
		target = this.gameObject.GetComponent<Graphic>();
	}

	protected void Start() {
		if (StartOnStart) {
			Begin();
		}
	}

    // set delay time
	public void SetDelay(float delay) {
		delayTime = delay;
	}

    // 结束
	public void Finish() {
		if (started) {
			OnFinish();
		}
	}

    // 停止
	public void Reset() {
		flowedTime = 0.0f;
		started = false;
	}

	public bool IsFinished() {
		// Also true before the first Begin.
		return (!started);
	}

	public virtual void Begin() {
		if (target == null) {
			target = this.gameObject.GetComponent<Graphic>();
		}
	}
		
	public void SetTime(float time) {
		flowedTime = time;
	}

	protected void FixedUpdate() {
		if (started) {
			flowedTime += Time.fixedDeltaTime;

			if (flowedTime < delayTime) {
				return;
			}

			// value becomes progress 0..1, reshaped by the easing, then multiplied back by
			// Duration for UpdateTarget to divide out. Example: Duration 0.25, no delay, 0.125 s
			// elapsed gives 0.5, which EaseOut turns into about 0.707.
			float value = Mathf.Max(0, flowedTime - delayTime) / Duration;
			if (method == Method.EaseIn) {
				value = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - value));
			} else if (method == Method.EaseOut) {
				value = Mathf.Sin(0.5f * Mathf.PI * value);
			} else if (method == Method.EaseInOut) {
				value = value - Mathf.Sin(value * 2f * Mathf.PI) / (2f * Mathf.PI);
			}
			value *= Duration;

			if (flowedTime >= Duration + delayTime) {
				Finish();
			} else {
				UpdateTarget(value);
			}
		}
	}

	public void OnDestroy() {
		started = false;
		target = null;
		OnComplete = null;
	}
}
