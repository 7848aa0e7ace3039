/*
 * Fades a Graphic's color from one value to another as a ZUITween; Begin sets from at once, each
 * step blends linearly by eased progress, and finishing sets to exactly.
 */
using UnityEngine;

public class ZUITweenColor : ZUITween {
	public Color from = new Color(1f, 1f, 1f, 1.0f);
	public Color to = new Color(1f, 1f, 1f, 1.0f);
	private Color color = new Color(1f, 1f, 1f, 1.0f);

	public override void Reverse() {
		Color c = from;
		from = to;
		to = c;
	}

	public override void Begin() {
		base.Begin();
		Reset();
		started = true;
		target.color = from;
	}

	protected override void OnFinish() {
		started = false;
		target.color = to;
        if (OnComplete != null)
        {
            OnComplete();
        }
	}

	protected override void UpdateTarget(float value) {
		color = (to - from) * (value / Duration) + from;

		target.color = color;
	}
}
