/*
 * Runs delayed callbacks from Update. ScheduleEvent stores an action with its due time, and each
 * Update fires every event whose time has been reached. The clock is a replaceable delegate,
 * Time.time by default, and events are compared by reference, so the returned handle is what
 * cancels or queries one.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class EventScheduler : MonoBehaviour {
	private System.Func<float> _time = () => Time.time;

	private HashSet<Event> _events = new HashSet<Event>();

	public System.Func<float> time {
		get {
			return _time;
		}

		set {
			_time = value;
		}
	}

	public Event ScheduleEvent(System.Action action, float delay) {
		var e = new Event(action, _time() + delay);

		_events.Add(e);

		return e;
	}

	public void CancelEvent(Event e) {
		_events.Remove(e);
	}

	public void CancelAllEvents() {
		_events.Clear();
	}

	public bool IsEventQueued(Event e) {
		return _events.Contains(e);
	}

	private void Update() {
		var toExecute = _events.Where(e => _time() >= e.time).ToArray();

		// Remove first to avoid possibility of being re-executed from within an event
		foreach (var e in toExecute) {
			_events.Remove(e);
		}

		// Due events run in the set's enumeration order, which need not match their due times;
		// events scheduled by these actions wait for a later Update.
		foreach (var e in toExecute) {
			e.action();
		}
	}

	public class Event {
		private System.Action _action;

		private float _time;

		public Event(System.Action action, float time) {
			_action = action;
			_time = time;
		}

		public System.Action action {
			get {
				return _action;
			}
		}

		public float time {
			get {
				return _time;
			}
		}
	}
}
