using UnityEngine;

/// <summary>
/// Puts the current screen's debug panel (AppSettings.GetDebugGUIControl) in the DebugGUI.Window
/// on this object.
/// </summary>
public class DebugGUIScreenPanel : MonoBehaviour
{
	void Awake()
	{
		var window = GetComponent<DebugGUI.Window>();
		ScreenManager.finder.cached.stateManager.stateChanged += (sender, e) => {
			window.controls.Clear();
			window.controls.Add(AppSettingsManager.cachedSettings.GetDebugGUIControl(e.to));
		};
	}
}
