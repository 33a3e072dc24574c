using System;
using UnityEngine;

/// <summary>
/// Lists the items a boost grew: for each kind a row (itemPrefab, with the children "Sprite",
/// "Name", "Amount" and "New") in the grid; "New" shows for kinds the player had none of.
/// </summary>
public class BoostGeneratedItemsDialog : Dialog
{
	public GameObject itemPrefab;
	public UIGrid grid;

	private BoostGeneratedItemsUIContext _context;

	public BoostGeneratedItemsUIContext context
	{
		get { return _context; }
		set
		{
			_context = value;
			foreach (var itemView in value.itemViews)
			{
				var metadata = itemView.generatedItem.item;
				var item = (GameObject)Instantiate(itemPrefab);
				item.transform.parent = grid.transform;
				item.transform.localScale = Vector3.one;

				Action clean = null;
				Atlases.AssignDefaultFieldItemSprite(item.transform.Find("Sprite").GetComponent<UISprite>(), metadata.id, false, ref clean);
				item.transform.Find("Name").GetComponent<UILabel>().text = Localization.Get(metadata.displayNameLocalizationKey);
				item.transform.Find("Amount").GetComponent<UILabel>().text = string.Format("x{0}", itemView.generatedItem.amount);
				item.transform.Find("New").gameObject.SetActive(itemView.wasNew);
			}
			grid.Reposition();
		}
	}
}
