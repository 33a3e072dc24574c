/*
 * Sprite animation that raises AnimationLooped each time playback runs past the last frame,
 * whether or not the clip loops.
 */
using UnityEngine;
using System;

public class UISpriteCharacterAnimation : UISpriteAnimation {
	public event EventHandler<EventArgs> AnimationLooped;

	protected override void Update() {
		// Clips with a single frame never advance, so they never raise AnimationLooped.
		if (mActive && mSpriteNames.Count > 1 && Application.isPlaying && mFPS > 0) {
			mDelta += RealTime.deltaTime;
			// At most one frame advances per Update. At 10 fps the interval is 0.1 s; once more
			// than that has built up, it is subtracted and the index steps by one.
			float rate = 1f / mFPS;
			
			if (rate < mDelta) {
				mDelta = (rate > 0f) ? mDelta - rate: 0f;
				
				if (++mIndex >= mSpriteNames.Count) {
					if (AnimationLooped != null) {
						AnimationLooped(this, EventArgs.Empty);
					}

					mIndex = 0;
					// A non-looping clip stops here and keeps showing its last sprite, because the
					// sprite is not set back to the first frame.
					mActive = mLoop;
				}
				
				if (mActive) {
					mSprite.spriteName = mSpriteNames[mIndex];
					
					if (mSnap) {
						mSprite.MakePixelPerfect();
					}
				}
			}
		}
	}
}
