/*
 * Plays sub character animations by picking a random clip of the requested type from the character
 * metadata. It points the sprite animator at that clip's atlas before playing.
 */
using UnityEngine;

public class SubCharacterAnimator : MonoBehaviour, ICharacterAnimator {
	public SpriteAnimator controller;
	public CharacterMetadata character;
	
	public SpriteAnimator spriteAnimator {
		get { return controller; }
	}

	public AnimationOnAtlas PlayAnimation(string animationType, float timeScale = 1) {
		AnimationOnAtlas anim = character.GetRandomAnimation(animationType);
		RefreshSpriteAnimator(anim);

		bool isLoop = character.IsLoopAnimation(animationType);
		// Scales the clip's frame rate; for example, 12 fps at timeScale 1.5 plays at 18 fps.
		int fps = Mathf.RoundToInt(anim.fps * timeScale);
		spriteAnimator.PlayAnimation(anim.animationName, isLoop, fps);
		
		return anim;
	}

	private void RefreshSpriteAnimator(AnimationOnAtlas anim) {
		string atlasCharacterId = character.id;
		// An id of "DEFAULT" loads its atlases under "Normal"; every other id is used as it
		// stands.
		if (atlasCharacterId == "DEFAULT") { atlasCharacterId = "Normal"; }
		spriteAnimator.Sprite.atlas = Atlases.LoadSubCharacterAtlas(
			atlasCharacterId,
			anim.atlasName);
		spriteAnimator.SpriteBaseName = anim.baseName;
	}
}
