/*
 * Shows a floating sheep figure during a fever. When a fever starts it activates the root, plays
 * the rising tween, schedules the setting tween ten seconds later and restarts its timer. When the
 * fever finishes it hides the root and cancels the pending setting tween. Every frame it animates
 * the sprite and switches the sunshine between front and back.
 */
using UnityEngine;
using System;

public class SheepGod : MonoBehaviour {

	public FeverManager feverManager;
	public GameObject root;
	public TweenPosition rising;
	public TweenPosition setting;
	public UISprite sheepSprite;
	public StateManager sunshine;

	private EventScheduler _scheduler;
	private CountUpTimer _timer = new CountUpTimer();

	void Awake() {
		// Handlers are subscribed in Awake, so feverManager must already be assigned at that
		// point.
		_scheduler = gameObject.AddComponent<EventScheduler>();
		feverManager.feverStarted += OnFeverStart;
		feverManager.feverFinished += OnFeverFinished;
	}

	void Update() {
		// The sprite alternates frames every 0.36 seconds over a 0.72-second cycle. For example,
		// an elapsed time of 0.5 falls in the second half of the cycle and shows frame 2.
		if ((_timer.elapsed % (0.36f + 0.36f)) <= 0.36f) {
			sheepSprite.spriteName = "SheepGod_1";
		} else {
			sheepSprite.spriteName = "SheepGod_2";
		}
		sheepSprite.MakePixelPerfect();
		// The bob completes one full sine turn every 0.72 seconds and starts by moving downward.
		// The vertical offset reaches at most 8 units, since 80 × 0.1 = 8.
		var v = -360f * _timer.elapsed * Mathf.Deg2Rad / (0.36f + 0.36f);
		sheepSprite.transform.localPosition = new Vector3(0f, 80f * (Mathf.Sin(v) * 0.1f), 0f);

		// Sunshine is Front once this object has risen to local y 390 or higher, and Back below
		// that.
		sunshine.ChangeState((transform.localPosition.y >= 390f) ? "Front" : "Back");
	}

	void OnFeverStart(System.Object sender, EventArgs e) {
		root.SetActive(true);
		rising.ResetToBeginning();
		rising.PlayForward();
		_scheduler.ScheduleEvent(() => {
			setting.ResetToBeginning();
			setting.PlayForward();
		}, 10f);
		_timer.Restart();
	}

	void OnFeverFinished(System.Object sender, EventArgs e) {
		root.SetActive(false);
		_scheduler.CancelAllEvents();
	}

}
