/*
 * Drives the home screen's level label, experience bar and sound toggle, and starts the main
 * background music on Start. The sound handlers switch the background music on or off and keep the
 * toggle's "On"/"Off" state in step.
 */
using UnityEngine;

public class HomeView : MonoBehaviour {
#pragma warning disable 649
	[SerializeField]
	public UILabel levelLabel;
	[SerializeField]
	public ExpBar expBar;
	[SerializeField]
	public StateManager soundButton;
#pragma warning restore 649

	static BGMManager bgmManager
	{
		get { return BGMManager.finder.cached; }
	}

	public void RefreshDisplayLevel(bool level = true, bool exp = true, bool withoutExpAnimation = false, bool lapExpBar = false)
	{
		var manager = Character.finder.cached.levelManager;
		// At max level the label shows MAX instead of a number.
		if (manager.isLevelMax) {
			levelLabel.text = "MAX";
		} else {
			levelLabel.text = string.Format("{0}", manager.level);
		}
		expBar.ChangeProgress(manager.expProgress, withoutExpAnimation, lapExpBar);
	}

	public void ShowHelp()
	{
		DialogManager.finder.cached.ShowDialog<HowToPlayDialog>();
	}

	public void TurnOnSound()
	{
		bgmManager.SetBGMEnabled(true);
		soundButton.ChangeState("On");
	}

	public void TurnOffSound()
	{
		bgmManager.SetBGMEnabled(false);
		soundButton.ChangeState("Off");
	}

	public void ShowItemDialog()
	{
		DialogManager.finder.cached.ShowDialog<ItemDialog>();
	}

	void Start()
	{
		// The first display skips the bar animation.
		RefreshDisplayLevel(true, true, true, false);
		// The toggle starts from the saved music setting rather than from a fixed default.
		soundButton.ChangeState(bgmManager.GetBGMEnabled() ? "On" : "Off");
		
		BGMManager.finder.cached.PlayBGM(BGMType.Main);
	}
}
