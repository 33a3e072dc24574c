// Stand-in for NGUI's UISpriteAnimation and RealTime: the frame state and the atlas' sprites named with a prefix, for the game's subclass to step through.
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

	public int framesPerSecond { get { return mFPS; } set { mFPS = value; } }

	/// <summary>Takes effect at the next RebuildSpriteList.</summary>
	public string namePrefix { get { return mPrefix; } set { mPrefix = value; } }

	public bool loop { get { return mLoop; } set { mLoop = value; } }

	protected virtual void Start()
	{
		RebuildSpriteList();
	}

	/// <summary>Overridden by the game's UISpriteCharacterAnimation, the only kind in use.</summary>
	protected virtual void Update()
	{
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
