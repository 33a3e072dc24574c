using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Runs the tutorial phases, its children holding an IState and an ITutorialPhase. Only the current
/// phase's object is active. The saved progress is the order of the phase entered, so a restart
/// resumes there and a new save (0) starts at the first phase.
/// </summary>
public class TutorialManager : MonoBehaviour
{
	public static readonly ComponentFinderWithTag<TutorialManager> finder = new ComponentFinderWithTag<TutorialManager>("TutorialManager");

	private Component _current;

	private static ITutorialData tutorialData { get { return DataFinder.Cached<ITutorialData>(); } }

	private IEnumerable<Component> phases
	{
		get
		{
			for (int i = 0; i < transform.childCount; i++)
			{
				var phase = transform.GetChild(i).GetComponent(typeof(ITutorialPhase));
				if (phase)
					yield return phase;
			}
		}
	}

	private void Awake()
	{
		foreach (var phase in phases)
			phase.gameObject.SetActive(false);
	}

	public void StartTutorial()
	{
		GoToPhase(tutorialData.progress);
	}

	/// <summary>
	/// Leaves the current phase and enters the first phase whose order is the given one or more,
	/// e.g. 45 enters 50. Past the last phase no phase is current.
	/// </summary>
	public void GoToPhase(int order)
	{
		var next = phases.Where(p => ((ITutorialPhase)p).order >= order).OrderBy(p => ((ITutorialPhase)p).order).FirstOrDefault();

		if (_current)
		{
			((IState)_current).OnExit();
			_current.gameObject.SetActive(false);
		}

		_current = next;
		if (!next)
			return;

		tutorialData.progress = ((ITutorialPhase)next).order;
		SaveManager.finder.cached.Save();

		next.gameObject.SetActive(true);
		((IState)next).OnEnter(null);
	}
}
