/*
 * Builds a debug panel for the field screen. The panel has a countdown to the next field item, a
 * button that grows one random unharvestable item, and a button that destroys all items. It also
 * has booster count controls, time skips for the item generator, and an item list.
 */
using System;
using System.Linq;

public static class NyankoFieldDebugGUIProvider {

	public static DebugGUI.Control GetControl() {
		// The field is looked up once when the panel is built, and every callback below reuses
		// that reference.
		var field = Field.finder.Find();
		var panel = new DebugGUI.Panel();

		panel.controls.Add(new DebugGUI.LabelField("次のフィールドアイテム誕生まであと", () => {
			// The label's delegate is re-evaluated each time the label is drawn, converting the
			// generator's countdown seconds into a time string.
			return HamsterDebugGUIUtils.TimeToString(TimeSpan.FromSeconds(field.GetComponent<FieldItemGenerator>().countDownTimer.current));
		}));
		panel.controls.Add(new DebugGUI.Button("苗を成長させる", delegate {
			// Picks uniformly among items that are not yet harvestable. Random.Range with int
			// bounds excludes the maximum, so every index is valid. When no candidates exist,
			// nothing happens.
			var candidates = field.items.Where(f => !f.status.harvestable).ToArray();
			if (candidates.Any()) {
				var item = candidates[UnityEngine.Random.Range(0, candidates.Length)];
				item.stateManager.ChangeState("Growing");
			}
		}));

		panel.controls.Add(new DebugGUI.Button("畑をリセット", delegate {
			field.DestroyAllItems();
		}));

		panel.controls.Add(new DebugGUI.ListBox("ブーストアイテム", new [] {
			new DebugGUI.ListBoxOption("リセット", 0),
			new DebugGUI.ListBoxOption("+1", 1)
		}, option => {
			var countableItemsData = DataFinder.Cached<ICountableItemsData>();
			// An option value of 0 sets the booster count to zero, and any other value is added to
			// it. The save is written in both cases.
			if ((int) option.value == 0) {
				countableItemsData.Booster().count = 0;
			} else {
				countableItemsData.Booster().Acquire((int) option.value);
			}
			SaveManager.finder.cached.Save();
		}));

		panel.controls.Add(new DebugGUI.ListBox("時間をスキップ", new [] {
			new DebugGUI.ListBoxOption("1 分", 60f),
			new DebugGUI.ListBoxOption("5 分", 300f),
			new DebugGUI.ListBoxOption("15 分", 900f)
		}, (option) => {
			// Option values are seconds: 60, 300 or 900.
			field.GetComponent<FieldItemGenerator>().SkipTime((float) option.value);
		}));

		panel.controls.Add(new DebugGUI.ScrollListBox("アイテム", () => {
			var options = new System.Collections.Generic.List<DebugGUI.ListBoxOption>();
			return options.ToArray();
		}, (options) => {

		}));

		return panel;
	}

}
