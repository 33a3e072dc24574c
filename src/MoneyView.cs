/*
 * Shows the money count on a label, with thousands separators, rewriting the text only when the
 * count changes.
 */
using UnityEngine;

public class MoneyView : MonoBehaviour {
	UILabel _label;
	/// <summary>
	/// Nullable, so the first Update writes the label even when money is 0.
	/// </summary>
	int? _lastMoney;
	
	void Awake()
	{
		_label = GetComponent<UILabel>();
	}
	
	void Update()
	{
		var money = DataFinder.Cached<ICountableItemsData>().Money().count;
		if (money != _lastMoney) {
			_label.text = string.Format("{0:N0}", money);
			_lastMoney = money;
		}
	}
}
