/*
 * Plays two tweens back to back by making the first one's completion begin the second. Begin's
 * callback runs after the second; Reverse swaps and reverses both and drops that callback, so pass
 * it again.
 */
using UnityEngine;

//UI是带有弹性的动画显示和隐藏效果
[RequireComponent(typeof(ZUITween))]
public class ZUITweenJoint : MonoBehaviour {
	public ZUITween TweenFirst;
	public ZUITween TweenSecond;
	public bool StartOnStart = true;

	void Awake() {
		TweenFirst.StartOnStart = false;
		TweenSecond.StartOnStart = false;
		TweenFirst.OnComplete = TweenSecond.Begin;
	}

	void Start() {
		if (StartOnStart) {
			Begin();
		}
	}

	public void Begin(ZUITween.OnTweenComplete callback = null) {
		TweenFirst.Begin();
		TweenSecond.OnComplete = callback;
	}

	public void Reverse() {
		ZUITween temp = TweenFirst;
		TweenFirst = TweenSecond;
		TweenSecond = temp;
		TweenFirst.Reverse();
		TweenSecond.Reverse();
		TweenFirst.OnComplete = null;
		TweenSecond.OnComplete = null;
		TweenFirst.OnComplete += TweenSecond.Begin;
	}
}
