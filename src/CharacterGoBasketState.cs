/*
 * Walks the character to the basket at double speed with a walk sound and basket touches locked,
 * then switches to Eat on arrival. Exit aborts an unfinished walk and undoes the speed, lock and
 * sound.
 */
using System.Collections;
using UnityEngine;

public class CharacterGoBasketState : MonoBehaviour, IState
{
    private GameObject _sound;

    private static Character character
    {
        get { return Character.finder.cached; }
    }

    private static Basket basket
    {
        get { return Basket.finder.cached; }
    }

    public void OnEnter(Hashtable parameters)
    {
        Basket.finder.cached.touchLocker.Lock(this);

        // Set before WalkTo, which reads timeScale for the walk animation's frame rate.
        character.walk.timeScale = 2.0f;
        character.walk.WalkTo(basket.transform.position, OnCharacterStop);

        _sound = Instantiate(Resources.Load("SE/Walk Sound", typeof(GameObject))) as GameObject;
    }

    public void OnExit()
    {
        if (character.walk.isWalking)
            character.walk.Abort();

        character.walk.timeScale = 1.0f;

        Basket.finder.cached.touchLocker.Unlock(this);

        Destroy(_sound);
    }

    private void OnCharacterStop()
    {
        character.ai.stateManager.ChangeState("Eat");
    }
}
