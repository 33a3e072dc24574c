using UnityEngine;

/// <summary>
/// Loads the rabbit's cage item atlases from Resources by fixed path; a missing asset returns null.
/// </summary>
public static class RabbitCageItemAtlases {

	public static UIAtlas GetBasketAtlas() {
		return (UIAtlas) Resources.Load("Cage Item Atlases/Basket/Basket", typeof(UIAtlas));
	}

	public static UIAtlas GetTowerAtlas() {
		return (UIAtlas) Resources.Load("Cage Item Atlases/Tower/Tower", typeof(UIAtlas));
	}

	public static UIAtlas GetOrnamentAtlas() {
		return (UIAtlas) Resources.Load("Cage Item Atlases/Ornament/Ornament", typeof(UIAtlas));
	}

}
