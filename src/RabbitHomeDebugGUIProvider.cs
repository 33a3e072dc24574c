/// <summary>
/// Builds a debug panel with one button. The button raises the fun count by one, up to 3, saves,
/// and refreshes the fun display on the Home screen.
/// </summary>
public static class RabbitHomeDebugGUIProvider
{
	public static DebugGUI.Control GetControl()
	{
		var panel = new DebugGUI.Panel();
		panel.controls.Add(new DebugGUI.Button("汚す", ()=>
		{
			var funData = DataFinder.Cached<IFunData>();
			if (funData.funCount < 3)
			{
				funData.funCount++;
			}
			SaveManager.finder.cached.Save();
			var funManager = ScreenManager.finder.cached.GetState("Home").screen.GetComponentInChildren<FunManager>();
			funManager.RefreshDisplayFuns();
		}));
		
		
		
		return panel;
	}
}
