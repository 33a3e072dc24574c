// Stand-in for NGUI's UITweener and TweenPosition: a linear tween played once over frames.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float delay = 0f;
	public float duration = 1f;

	bool mStarted;
	float mStartTime;
	float mFactor;

	void Update()
	{
		float time = Time.time;
		if (!mStarted) {
			mStarted = true;
			mStartTime = time + delay;
		}
		if (time < mStartTime) return;
		// Scaled Time.deltaTime; NGUI's UITweener by default ignores time scale.
		mFactor += (duration > 0f ? 1f / duration : 1000f) * Time.deltaTime;
		if (mFactor > 1f) {
			mFactor = 1f;
			OnUpdate(mFactor, true);
			enabled = false;
		} else {
			OnUpdate(mFactor, false);
		}
	}

	public void PlayForward()
	{
		enabled = true;
		Update();
	}

	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = 0f;
		OnUpdate(mFactor, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localPosition = from * (1f - factor) + to * factor;
	}
}
