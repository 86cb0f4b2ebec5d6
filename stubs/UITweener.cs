// TweenScale, TweenPosition and TweenRotation, working replacements for the outside UI tweens
// (own code, written from src/'s calls): enabling plays from `from` to `to` after the delay,
// PlayReverse plays back; a finished play disables the tween.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public Vector3 from, to;
	public float duration = 1f;
	public float delay;
	float factor, startTime;
	int direction = 1;

	protected abstract void Apply(Vector3 value);

	public void PlayReverse()
	{
		direction = -1;
		if (enabled) OnEnable(); else enabled = true;
	}

	void OnEnable() { startTime = Time.time + delay; }

	void Update()
	{
		if (Time.time < startTime - 1e-4) return;
		factor += direction * Time.deltaTime / duration;
		bool done = direction > 0 ? factor >= 1 - 1e-4 : factor <= 1e-4;
		if (done) factor = direction > 0 ? 1 : 0;
		Apply(Vector3.Lerp(from, to, factor));
		if (done) enabled = false;
	}
}

public class TweenScale : UITweener
{
	protected override void Apply(Vector3 value) { transform.localScale = value; }
}

public class TweenPosition : UITweener
{
	protected override void Apply(Vector3 value) { transform.localPosition = value; }
}

public class TweenRotation : UITweener
{
	protected override void Apply(Vector3 value) { transform.localRotation = Quaternion.Euler(value.x, value.y, value.z); }
}
