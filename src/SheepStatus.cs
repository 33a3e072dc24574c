/// <summary>
/// Sheep status backed by a single state value: harvestable means woolly, and only a naked sheep
/// may be replaced with a new one.
/// </summary>
public class SheepStatus : FieldItemStatus {

	public SheepState state = SheepState.Naked;

	public override bool harvestable {
		get {
			return state == SheepState.Woolly;
		}
		set {
			state = value ? SheepState.Woolly : SheepState.Naked;
		}
	}

	public override bool replaceableWithNewOne {
		get {
			return state == SheepState.Naked;
		}
	}

}
