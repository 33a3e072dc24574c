/*
 * Sets up the app at startup: caps the frame rate at 60, adds a scheduler clocked by the frame
 * count, then opens either the cage screen or the tutorial.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class BootScreen : MonoBehaviour
{
	[SerializeField] private bool disableTutorial = false;

	EventScheduler _scheduler;

	void Awake ()
	{
		Application.targetFrameRate = 60;

		_scheduler = gameObject.AddComponent<EventScheduler>();
		_scheduler.time = () => Time.frameCount;
	}

	private void Start()
	{
		if (disableTutorial)
		{
			ScreenManager.finder.cached.GoToCage();
		}
		else
		{
			GameObject.Find("Tutorial Manager").GetComponent<TutorialManager>().StartTutorial();
		}
	}
}
