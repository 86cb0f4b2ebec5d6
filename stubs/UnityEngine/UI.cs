// Stand-in for Unity's UI (plain, not Unity's code): Image and Button as src/ uses them.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public CanvasRenderer canvasRenderer { get; private set; } = new CanvasRenderer();
		float fadeFrom, fadeTo, fadeStart, fadeDuration;

		/// <summary>Moves the alpha to the target over the duration, at once for 0; on a disabled image too.</summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			Host.fading.Remove(this);
			fadeFrom = canvasRenderer.GetAlpha();
			fadeTo = alpha;
			fadeStart = Time.time;
			fadeDuration = duration;
			if (duration <= 0) canvasRenderer.SetAlpha(alpha);
			else Host.fading.Add(this);
		}

		internal void StepFade()
		{
			float t = (Time.time - fadeStart) / fadeDuration;
			if (t >= 1) { t = 1; Host.fading.Remove(this); }
			canvasRenderer.SetAlpha(fadeFrom + (fadeTo - fadeFrom) * t);
		}

		internal override void ResetClone() { canvasRenderer = new CanvasRenderer { alpha = canvasRenderer.GetAlpha() }; }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine
{
	public class CanvasRenderer
	{
		internal float alpha = 1;
		public float GetAlpha() { return alpha; }
		public void SetAlpha(float value) { alpha = value; }
	}
}
