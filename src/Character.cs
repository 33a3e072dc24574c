/*
 * Gathers the character's animator, walker, flip, squasher and collider so other code can reach
 * them through the ICharacter getters. On Awake, it attaches the AI component whose class name
 * comes from the app settings.
 */
using UnityEngine;

public class Character : MonoBehaviour, ICharacter, ILevelableCharacter
{
    public static readonly ComponentFinderWithTag<Character> finder
        = new ComponentFinderWithTag<Character>("Character");

    public LevelManager levelManager;
    public CharacterAnimator animator;
    public MovableCharacterWalk walk;
    public CharacterFlip flip;
    public Squasher squasher;
    public BoxCollider characterCollider;

    private ICharacterAI _ai;

    public ICharacterAI ai
    {
        get { return _ai; }
    }

    public LevelManager GetLevelManager() { return levelManager; }
    public Transform GetTransform() { return transform; }
    public ICharacterAnimator GetAnimator() { return animator; }
    public Squasher GetSquasher() { return squasher; }
    public ICharacterAI GetAI() { return _ai; }
    public MovableCharacterWalk GetWalk() { return walk; }
    public CharacterFlip GetFlip() { return flip; }
    public BoxCollider GetCharacterCollider() { return characterCollider; }

    private void Awake()
    {
        AddAI();
    }

    private void AddAI()
    {
        // GetComponent then returns the first component on this object that implements
        // ICharacterAI; if none does, the as-cast leaves _ai null.
        var behaviour = gameObject.AddComponent(AppSettingsManager.cachedSettings.characterAIClassName);
        _ai = behaviour.GetComponent(typeof(ICharacterAI)) as ICharacterAI;
    }

    TComponent ICharacter.GetComponent<TComponent>()
    {
        return GetComponent<TComponent>();
    }
}
