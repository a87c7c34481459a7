// Stand-in for the NGUI plug-in's tweens (UITweener, TweenScale, TweenAlpha, TweenPosition, TweenRotation):
// an enabled tween waits `delay`, then moves its value from `from` to `to` over `duration` seconds of game
// time (Time.deltaTime) in Update, and disables itself at the end (played once). Like NGUI, a tween that is
// enabled when its scene starts plays at once: a scene builder disables the ones a script starts later.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float delay = 0f;
	public float duration = 1f;

	float mFactor = 0f;       // 0 = from, 1 = to
	float mDirection = 1f;    // +1 forward, -1 reverse
	float mWait;
	bool mStarted = false;

	// Where the tween stands (0..1); setting it applies the value at once.
	public float tweenFactor
	{
		get { return mFactor; }
		set { mFactor = value < 0f ? 0f : (value > 1f ? 1f : value); Sample(mFactor); }
	}

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	// Plays from where the tween stands towards `to` (forward) or `from` (reverse).
	public void Play(bool forward)
	{
		mDirection = forward ? 1f : -1f;
		enabled = true;
	}

	// Back to the start of the current direction, applied now; the delay counts again.
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mDirection < 0f ? 1f : 0f;
		Sample(mFactor);
	}

	// Protected so the engine's message lookup finds it on every subclass.
	protected void Update()
	{
		float dt = Time.deltaTime;
		if (!mStarted)
		{
			mStarted = true;
			mWait = delay;
		}
		if (mWait > 0f)
		{
			mWait -= dt;
			if (mWait > 0f) return;
			dt = -mWait;
			mWait = 0f;
		}
		mFactor += (duration > 0f ? dt / duration : 1f) * mDirection;
		bool done = mDirection > 0f ? mFactor >= 1f : mFactor <= 0f;
		tweenFactor = mFactor;
		if (done) enabled = false;
	}

	protected abstract void Sample(float factor);

	protected static Vector3 Lerp(Vector3 a, Vector3 b, float f)
	{
		return new Vector3(a.x + (b.x - a.x) * f, a.y + (b.y - a.y) * f, a.z + (b.z - a.z) * f);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1f, 1f, 1f);
	public Vector3 to = new Vector3(1f, 1f, 1f);

	protected override void Sample(float f) { transform.localScale = Lerp(from, to, f); }
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float f) { transform.localPosition = Lerp(from, to, f); }
}

public class TweenRotation : UITweener
{
	public Vector3 from;    // Euler angles
	public Vector3 to;

	protected override void Sample(float f)
	{
		Vector3 e = Lerp(from, to, f);
		transform.localRotation = Quaternion.Euler(e.x, e.y, e.z);
	}
}

// Fades the widget (UIRect) on the same object.
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	UIRect mRect;

	protected override void Sample(float f)
	{
		if (mRect == null) mRect = GetComponent<UIRect>();
		if (mRect != null) mRect.alpha = from + (to - from) * f;
	}
}
