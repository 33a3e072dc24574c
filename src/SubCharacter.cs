/*
 * Exposes a sub character's animator, walker, squasher, flip and collider through the ICharacter
 * interface, and attaches the character's AI component at Awake.
 */
using UnityEngine;

public class SubCharacter : MonoBehaviour, ICharacter {
	public SubCharacterAnimator animator;
	public MovableCharacterWalk walk;
	public Squasher squasher;
	public CharacterFlip flip;
	public BoxCollider characterCollider;

	public static readonly ComponentFinderWithTag<SubCharacter> finder =
		new ComponentFinderWithTag<SubCharacter>("SubCharacter");

	private ICharacterAI _ai;
	public ICharacterAI ai {
		get { return _ai; }
	}

	public Transform GetTransform() {
		return transform;
	}

	public ICharacterAnimator GetAnimator() {
		return animator;
	}

	public Squasher GetSquasher () {
		return squasher;
	}

	public ICharacterAI GetAI() {
		return _ai;
	}

	public MovableCharacterWalk GetWalk() {
		return walk;
	}

	public CharacterFlip GetFlip() {
		return flip;
	}

	public BoxCollider GetCharacterCollider() {
		return characterCollider;
	}

	private void Awake() {
		InitializeAI ();
	}

	/// <summary>
	/// Adds the component named by the sub character settings. The as-cast leaves _ai null if that
	/// component does not implement ICharacterAI; ai and GetAI both return this field.
	/// </summary>
	private void InitializeAI() {
		_ai = gameObject.AddComponent(SubCharacterSettingsManager.cachedSettings.subCharacterAIClassName)
			as ICharacterAI;
	}

	/* HACK */
	TComponent ICharacter.GetComponent<TComponent>() {
		return GetComponent<TComponent>();
	}
	/* END OF HACK */
}
