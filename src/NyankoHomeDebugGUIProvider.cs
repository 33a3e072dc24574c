/*
 * Builds a home debug panel with one button that adds a mess, up to the cap of 3, and saves. It
 * then refreshes the FunManager under the Home screen so the new mess shows at once.
 */
using UnityEngine;

public static class NyankoHomeDebugGUIProvider {

	public static DebugGUI.Control GetControl() {
		var panel = new DebugGUI.Panel();

		panel.controls.Add(new DebugGUI.Button("汚す", delegate {
			var funData = DataFinder.Cached<IFunData>();
			if (funData.funCount < 3) {
				funData.funCount++;
			}
			SaveManager.finder.cached.Save();

			var funManager = ScreenManager.finder.cached.GetState("Home").screen.GetComponentInChildren<FunManager>();
			funManager.RefreshDisplayFuns();
		}));

		return panel;
	}

}
