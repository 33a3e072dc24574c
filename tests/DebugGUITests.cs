using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class DebugGUITests
{
	static void Click(string label)
	{
		Host.ClickGui(label);
		Host.Frame();
	}

	[Fact]
	public void HomePanelLittersUpToThreeAndTheCloseButtonHidesTheWindow()
	{
		Game.Start(Game.Finished());
		Assert.Null(GameObject.Find("Fun1"));
		Click("汚す");
		Assert.Equal(1, Game.Saved("fun", "count"));
		Assert.NotNull(GameObject.Find("Fun1"));
		Assert.Null(GameObject.Find("Fun2"));
		for (int i = 0; i < 3; i++) Click("汚す");
		Assert.Equal(3, Game.Saved("fun", "count"));
		Assert.NotNull(GameObject.Find("Fun3"));
		Click("x");
		Host.Frame();
		Assert.Empty(Host.guiLabels);
	}

	[Fact]
	public void FieldPanelShowsTheTimerGrowsSkipsTimeResetsAndSetsBoosters()
	{
		Game.Start(Game.Finished());
		Host.Tap(GameObject.Find("FieldButton"));
		var field = Field.finder.cached;
		var timer = field.GetComponent<FieldItemGenerator>().countDownTimer;
		Assert.Contains(HamsterDebugGUIUtils.TimeToString(TimeSpan.FromSeconds(timer.current)), Host.guiLabels);
		Click("1 分");
		Assert.Equal(6, field.items.Count());
		Click("苗を成長させる");
		var grown = Assert.Single(field.items, i => i.stateManager.currentStateName == "Growing");
		Assert.False(grown.status.harvestable);
		Click("5 分");
		Assert.True(grown.status.harvestable);
		Assert.Equal(9, field.items.Count());
		Click("畑をリセット");
		Assert.Empty(field.items);
		Click("+1");
		Click("+1");
		Assert.Equal(2, Game.Saved("countable_items", "booster"));
		Click("リセット");
		Assert.Equal(0, Game.Saved("countable_items", "booster"));
	}
}
