/*
 * Moves an object's local position from one point to another as a ZUITween, optionally taking both
 * points from two marker objects. It writes through the Graphic's RectTransform when the object
 * has a Graphic and through its own transform otherwise, so it also runs on objects without one.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZUITweenPosition : ZUITween {
	public bool UseTargetPosition = false;
	public GameObject FromPositionTarget;
	public GameObject ToPositionTarget;

	public Vector3 from = new Vector3();
	public Vector3 to = new Vector3();
	private Vector3 pos = new Vector3();

	protected override void Awake() {
		base.Awake();

		if (UseTargetPosition) {
			// Marker positions are read once in Awake; later moves of the markers don't change the
			// tween.
			from = FromPositionTarget.transform.localPosition;
			to = ToPositionTarget.transform.localPosition;
		}
	}

	protected override void OnFinish() {
		started = false;

		if (target != null) {
			target.rectTransform.localPosition = to;
		} else {
			this.transform.localPosition = to;
		}
		if (OnComplete != null) {
			OnComplete();
		}
	}

	public override void Reverse() {
		Vector3 c = from;
		from = to;
		to = c;
	}

	public override void Begin() {
		base.Begin();
		Reset();
		started = true;


		if (target != null) {
			target.rectTransform.localPosition = new Vector3(from.x, from.y, from.z);
		} else {
			this.transform.localPosition = new Vector3(from.x, from.y, from.z);
		}
	}

	protected override void UpdateTarget(float value) {
		pos = (to - from) * (value / Duration) + from;

		if (target != null) {
			target.rectTransform.localPosition = new Vector3(pos.x, pos.y, pos.z);
		} else {
			this.transform.localPosition = new Vector3(pos.x, pos.y, pos.z);
		}
	}
}
