/*
 * State for the character resting on top of the tower. On entry it disables the collider, pays
 * money equal to the current tower's number, saves, shows an effect with that amount, and
 * schedules a jump back to floor 0 after five seconds. While active, Update switches the facing
 * every one to three seconds. OnExit cancels the pending jump and re-enables the collider.
 */
using UnityEngine;
using System.Collections;

public class CharacterTowerState : MonoBehaviour, IState
{
    private CountDownTimer _timer = new CountDownTimer (null);
    private EventScheduler _scheduler;

    private static AppSettings settings { get { return AppSettingsManager.cachedSettings; } }
    private static Character character { get { return Character.finder.cached; } }

    private ICageItemsData cageItemsData
    {
        get
        {
            return DataFinder.Cached<ICageItemsData>();
        }
    }

    private ICountableItemsData countableItemsData
    {
        get
        {
            return DataFinder.Cached<ICountableItemsData>();
        }
    }

    public void OnEnter(Hashtable parameters)
    {
        character.animator.PlayAnimation("Idle", 1f);

        character.GetCharacterCollider().enabled = false;

        _scheduler.ScheduleEvent (() => {
            character.ai.stateManager.ChangeState("Jump", new Hashtable{{"targetFloor", 0}});
        }, 5f);

        _timer.Restart (Random.Range (1f, 3f));

        // The current tower index from cage data selects an entry in the settings tower list. That
        // entry's number is the payout; an entry with number 30 pays 30.
        var moneyAmount = NyankoCageItems.Towers(settings)[NyankoCageItems.Tower(cageItemsData).current].number;
        countableItemsData.Money().Acquire (moneyAmount);
        SaveManager.finder.cached.Save ();

        Character.finder.cached.GetComponent<PPEffectCreator>().CreateEffect(moneyAmount);
    }

    public void OnExit()
    {
        _scheduler.CancelAllEvents ();
        character.animator.PlayAnimation("Idle", 1f);

        character.GetCharacterCollider().enabled = true;
    }

    void Awake()
    {
        _scheduler = gameObject.AddComponent<EventScheduler>();
    }

    void Update()
    {
        if (_timer.isZero) {
            // A non-negative x scale calls SetRight and a negative one calls SetLeft.
            if (character.flip.cachedTransform.localScale.x >= 0f) {
                character.flip.SetRight();
            } else {
                character.flip.SetLeft();
            }
            // A fresh random wait of one to three seconds begins after each change.
            _timer.Restart(Random.Range(1f, 3f));
        }
    }
}
