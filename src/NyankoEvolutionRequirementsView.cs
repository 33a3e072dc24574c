/*
 * Shows the three cage items a rabbit needs in order to evolve. Each item is drawn from a shadow
 * atlas when its unlock level is above the player's level, and from the normal atlas otherwise.
 * Every shadow atlas comes with a dispose action, which is kept in a field. OnDestroy runs and
 * clears any stored actions, so the shadow atlases are released when this view is destroyed.
 */
using System;
using UnityEngine;

public class NyankoEvolutionRequirementsView : MonoBehaviour, IEvolutionRequirementsView {

	public UILabel items;
	public UISprite basket;
	public UISprite tower;
	public UISprite ornament;

	private Action disposeBasketShadowAtlas;
	private Action disposeTowerShadowAtlas;
	private Action disposeOrnamentShadowAtlas;

	private AppSettings settings {
		get { return AppSettingsManager.cachedSettings; }
	}

	private ICageItemsData cageItemsData {
		get { return DataFinder.Cached<ICageItemsData>(); }
	}

	private ILevelData levelData {
		get { return DataFinder.Cached<ILevelData>(); }
	}

	public void Show(CharacterMetadata character) {
		// The cast throws InvalidCastException unless the metadata passed in is RabbitMetadata.
		var rabbit = (RabbitMetadata) character;
		// Shadow atlases of an earlier Show are released first.
		OnDestroy();
		
		items.text = Localization.Get("DETAIL_REQUIRE_CAGE_ITEMS");

		// An item is shadowed only when its unlock level is strictly above the current level. For
		// example, unlock level 5 at player level 5 shows normally.
		var basketShadow = settings.cageItems["Basket"][rabbit.evolutionBasket].unlockLevel > levelData.level;
		var towerShadow = settings.cageItems["Tower"][rabbit.evolutionTower].unlockLevel > levelData.level;
		var ornamentShadow = settings.cageItems["Ornament"][rabbit.evolutionOrnament].unlockLevel > levelData.level;

		// バスケット
		if (basketShadow) {
			// The out parameter keeps the release action for this shadow atlas so that OnDestroy
			// can free it later.
			basket.atlas = ShadowAtlas.Create(RabbitCageItemAtlases.GetBasketAtlas(), out disposeBasketShadowAtlas);
		} else {
			basket.atlas = RabbitCageItemAtlases.GetBasketAtlas();
		}
		basket.spriteName = rabbit.evolutionBasket;

		// タワー
		if (towerShadow) {
			tower.atlas = ShadowAtlas.Create(RabbitCageItemAtlases.GetTowerAtlas(), out disposeTowerShadowAtlas);
		} else {
			tower.atlas = RabbitCageItemAtlases.GetTowerAtlas();
		}
		tower.spriteName = rabbit.evolutionTower;

		// オーナメント
		if (ornamentShadow) {
			ornament.atlas = ShadowAtlas.Create(RabbitCageItemAtlases.GetOrnamentAtlas(), out disposeOrnamentShadowAtlas);
		} else {
			ornament.atlas = RabbitCageItemAtlases.GetOrnamentAtlas();
		}
		ornament.spriteName = rabbit.evolutionOrnament;
	}

	/// <summary>
	/// Each action is nulled after it runs, so a second call does nothing for atlases that are
	/// already released.
	/// </summary>
	void OnDestroy() {
		if (disposeBasketShadowAtlas != null) {
			disposeBasketShadowAtlas();
			disposeBasketShadowAtlas = null;
		}
		if (disposeTowerShadowAtlas != null) {
			disposeTowerShadowAtlas();
			disposeTowerShadowAtlas = null;
		}
		if (disposeOrnamentShadowAtlas != null) {
			disposeOrnamentShadowAtlas();
			disposeOrnamentShadowAtlas = null;
		}
	}

}
