// Stand-in for NGUI's tweens (TweenFOV, TweenRotation), not NGUI's code: PlayForward and
// PlayReverse run the tween to its end or back to its start while it is enabled.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float factor;
	int direction = 1;

	public void PlayForward() { direction = 1; enabled = true; }
	public void PlayReverse() { direction = -1; enabled = true; }

	void Update()
	{
		factor = Math.Max(0f, Math.Min(1f, factor + direction * Time.deltaTime / duration));
		Sample(factor);
		if (factor == (direction > 0 ? 1f : 0f)) enabled = false;
	}

	protected abstract void Sample(float f);
}

public class TweenFOV : UITweener
{
	public float from = 60f, to = 30f;

	protected override void Sample(float f) { GetComponent<Camera>().fieldOfView = from + (to - from) * f; }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;

	protected override void Sample(float f) { transform.localEulerAngles = Vector3.Lerp(from, to, f); }
}
