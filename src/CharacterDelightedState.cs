/*
 * On entry, schedules five heart sprites, grants 10 money, saves and shows a +10 PP effect above
 * the character; leaving the state cancels any hearts still pending. Awake must create the
 * scheduler before OnEnter runs.
 */
using System.Collections;
using UnityEngine;

public class CharacterDelightedState : MonoBehaviour, ICharacterState
{
    private EventScheduler _scheduler;
    private ICharacter _character;

    ICharacter ICharacterState.character
    {
        set { _character = value; }
        get { return _character; }
    }

    public void OnEnter(Hashtable parameters)
	{
        // Five hearts are staggered 0, 0.1, 0.2, 0.3 and 0.4 seconds after entry.
        for (var i = 0; i < 5; i++)
        {
            _scheduler.ScheduleEvent(() => CreateHeart(), 0.1f * i);
        }

        DataFinder.Cached<ICountableItemsData>().Money().Acquire(10);
        SaveManager.finder.cached.Save();

        _character.GetComponent<PPEffectCreator>().CreateEffect(10);
	}

    public void OnExit()
    {
        _scheduler.CancelAllEvents();
    }

    private void Awake()
    {
        _scheduler = gameObject.AddComponent<EventScheduler>();
        _scheduler.time = () => Time.time;
    }

    private void CreateHeart()
    {
        var heart = Instantiate(Resources.Load("Heart", typeof(GameObject))) as GameObject;
        var randomScale = UnityEngine.Random.Range(0.5f, 1.0f);

        // Each heart goes under the first UIRoot, 0.2 above the character, at a random uniform
        // size between half and full scale.
        heart.transform.parent = UIRoot.list[0].transform;
        heart.transform.position = _character.GetTransform().position + Vector3.up * 0.2f;
        heart.transform.localScale = new Vector3(randomScale, randomScale, 1);
    }
}
