using System;

/// <summary>
/// One countable item type of an ICountableItemsData; reads and writes go straight to the data.
/// </summary>
public class CountableItem {
	private ICountableItemsData _data;
	private string _type;

	public CountableItem(ICountableItemsData data, string type) {
		_data = data;
		_type = type;
	}

	public int count {
		get { return _data.GetItemCount(_type); }
		set { _data.SetItemCount(_type, value); }
	}

	public bool isPossessed {
		get { return count > 0; }
	}

	public void Acquire(int amount) {
		count += amount;
	}

	/// <summary>
	/// Takes at most what is held and returns the amount taken, e.g. asking 10 of 4 takes 4.
	/// </summary>
	public int Consume(int amount) {
		var consumed = Math.Max(0, Math.Min(amount, count));
		count -= consumed;
		return consumed;
	}
}
