// Stand-in for NGUI's UISpriteAnimation and RealTime: steps a UISprite through its atlas' sprites named with a prefix.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	[SerializeField] protected int mFPS = 30;
	[SerializeField] protected string mPrefix = "";
	[SerializeField] protected bool mLoop = true;
	[SerializeField] protected bool mSnap = true;

	protected UISprite mSprite;
	protected float mDelta = 0f;
	protected int mIndex = 0;
	protected bool mActive = true;
	protected List<string> mSpriteNames = new List<string>();

	public int frames { get { return mSpriteNames.Count; } }

	public int framesPerSecond { get { return mFPS; } set { mFPS = value; } }

	public string namePrefix
	{
		get { return mPrefix; }
		set { if (mPrefix != value) { mPrefix = value; RebuildSpriteList(); } }
	}

	public bool loop { get { return mLoop; } set { mLoop = value; } }

	public bool isPlaying { get { return mActive; } }

	protected virtual void Start()
	{
		RebuildSpriteList();
	}

	protected virtual void Update()
	{
		if (mActive && mSpriteNames.Count > 1 && Application.isPlaying && mFPS > 0) {
			mDelta += RealTime.deltaTime;
			float rate = 1f / mFPS;
			if (rate < mDelta) {
				mDelta = (rate > 0f) ? mDelta - rate : 0f;
				if (++mIndex >= mSpriteNames.Count) {
					mIndex = 0;
					mActive = mLoop;
				}
				if (mActive) {
					mSprite.spriteName = mSpriteNames[mIndex];
					if (mSnap) mSprite.MakePixelPerfect();
				}
			}
		}
	}

	/// <summary>Collects the atlas' sprite names starting with namePrefix, sorted.</summary>
	public void RebuildSpriteList()
	{
		if (mSprite == null) mSprite = GetComponent<UISprite>();
		mSpriteNames.Clear();
		if (mSprite != null && mSprite.atlas != null) {
			foreach (var name in mSprite.atlas.spriteNames) {
				if (string.IsNullOrEmpty(mPrefix) || name.StartsWith(mPrefix)) mSpriteNames.Add(name);
			}
			mSpriteNames.Sort(string.CompareOrdinal);
		}
	}

	public void Play()
	{
		mActive = true;
	}

	public void Pause()
	{
		mActive = false;
	}

	public void ResetToBeginning()
	{
		mActive = true;
		mIndex = 0;
		if (mSprite != null && mSpriteNames.Count > 0) {
			mSprite.spriteName = mSpriteNames[mIndex];
			if (mSnap) mSprite.MakePixelPerfect();
		}
	}
}

public static class RealTime
{
	public static float deltaTime { get { return Time.deltaTime; } }
}
