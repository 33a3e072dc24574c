using System.Linq;
using UnityEngine;

/// <summary>
/// The CharacterCollection screen: the app's characters in their number order, each showing
/// whether it is unlocked.
/// </summary>
public class CharacterCollectionView : MonoBehaviour
{
	public CharacterCollectionViewItem itemPrefab;
	public UIGrid grid;

	void Start()
	{
		var characterData = DataFinder.Cached<ICharacterData>();
		foreach (var character in AppSettingsManager.cachedSettings.characters.Values.OrderBy(c => c.number))
		{
			var item = (CharacterCollectionViewItem)Instantiate(itemPrefab);
			item.transform.parent = grid.transform;
			item.transform.localScale = Vector3.one;
			item.Show(character, characterData.IsCharacterUnlocked(character.id));
		}
		grid.Reposition();
	}
}
