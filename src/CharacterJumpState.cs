/*
 * Character state that moves a character between tower floors through a chain of one-floor jumps,
 * and locks basket touches while it is active. OnEnter reads targetFloor and starts the first
 * move. Each landing records the new floor and schedules the next jump 0.2 seconds later. When the
 * target is reached, the state switches to Idle on the ground or to Tower above it. OnExit removes
 * the lock and cancels scheduled events, walks and jumps.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System;

public class CharacterJumpState : MonoBehaviour, ICharacterState
{
    private CharacterJump _jump;
    private CharacterFloorLocation _floorLocation;
    private EventScheduler _scheduler;
    private Vector3[] _jumpPoints;
    private int _targetFloor;
    private ICharacter _character;

    ICharacter ICharacterState.character { get { return _character; } set { _character = value; } }

    private static Tower tower { get { return Tower.finder.cached; } }

    public void OnEnter(Hashtable parameters)
    {
        Basket.finder.cached.touchLocker.Lock (this);

        // The cast throws if targetFloor is missing or is not a boxed int. Target 0 jumps straight
        // to the first jump point. A character at floor 0 or below first walks at triple speed to
        // the nearest jump point. If the character already stands on a nonzero target floor,
        // nothing starts.
        _targetFloor = (int)parameters ["targetFloor"];
        if (_targetFloor == 0) {
            NextJump (0);
        } else if (_floorLocation.current <= 0) {
            var nearest = NearestJumpPoint();
            _character.GetWalk().timeScale = 3f;
            _character.GetWalk().WalkTo(nearest, OnCharacterStop);
        } else if (_floorLocation.current < _targetFloor) {
            NextJump (_floorLocation.current + 1);
        } else if (_floorLocation.current > _targetFloor) {
            NextJump (_floorLocation.current - 1);
        }
    }

    public void OnExit()
    {
        Basket.finder.cached.touchLocker.Unlock (this);
        // Cancelling here keeps a queued next jump or jump sound from firing after the state has
        // been left.
        _scheduler.CancelAllEvents();

        if (_character.GetWalk().isWalking) {
            _character.GetWalk().Abort();
        }
        // Restores the normal walk speed that OnEnter may have raised to 3.
        _character.GetWalk().timeScale = 1f;

        if (_jump.isJumping) {
            _jump.Abort();
        }
    }

    private Vector3 NearestJumpPoint()
    {
        // Squared distance gives the same order as true distance without a square root.
        var distances = Array.ConvertAll (_jumpPoints, (point) => {
            return (_character.GetTransform().position - point).sqrMagnitude;
        });
        // A copy is sorted so that _jumpPoints keeps its name order, because NextJump relies on
        // index 0 for floor 0.
        var points = (Vector3[])this._jumpPoints.Clone ();
        Array.Sort (distances, points);
        return points [0];
    }

    void Awake()
    {
        this._jump = _character.GetComponent<CharacterJump>();
        _floorLocation = this._character.GetComponent<CharacterFloorLocation>();
        _scheduler = gameObject.AddComponent<EventScheduler>();
        // Points are ordered by object name, so the first name decides where floor 0 lands.
        _jumpPoints = GameObject.FindGameObjectsWithTag("JumpPoint").OrderBy((go) => go.name).Select((go) => go.transform.position).ToArray();
    }

    private void OnCharacterStop()
    {
        // Called when the walk to a jump point ends. From the ground this is a jump to floor
        // current + 1, normally floor 1.
        NextJump (_floorLocation.current + 1);
    }

    private void NextJump(int floor)
    {
        // Floor 0 lands on the first jump point, and floor n lands on tower floor point n - 1. For
        // example, floor 2 uses floorPoints[1].
        var dest = (floor == 0) ? _jumpPoints [0] : tower.floorPoints [floor - 1].position;
        // The character faces the destination; an equal x faces left.
        if (dest.x <= _character.GetTransform().position.x) {
            _character.GetFlip().SetLeft();
        } else {
            _character.GetFlip().SetRight();
        }

        _jump.JumpTo (dest, () => {
            // The floor changes only on landing, so an aborted jump leaves the previous floor
            // recorded.
            _floorLocation.current = floor;
            if (_floorLocation.current < _targetFloor) {
                _scheduler.ScheduleEvent (() => {
                    NextJump (_floorLocation.current + 1);
                }, 0.2f);
            } else if (_floorLocation.current > _targetFloor) {
                _scheduler.ScheduleEvent (() => {
                    NextJump (_floorLocation.current - 1);
                }, 0.2f);
            } else {
                if (_targetFloor == 0) {
                    _character.GetAI().stateManager.ChangeState ("Idle");
                } else {
                    _character.GetAI().stateManager.ChangeState ("Tower");
                }
            }
        });

        // The sound starts 0.4 seconds into the jump, and its object is destroyed once the clip
        // has finished.
        _scheduler.ScheduleEvent (() => {
            var obj = (GameObject)Instantiate(Resources.Load("SE/Jump Sound", typeof(GameObject)));
            Destroy(obj, obj.audio.clip.length);
        }, 0.4f);
    }
}
