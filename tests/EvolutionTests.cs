/*
 * Covers rabbit evolution. A level up fed from the basket with basket R1 turns the rabbit into
 * Clown. The test walks through the four dialogs that follow, lands on Clown's detail screen, and
 * the collection then lists both characters. The theories pin the carrots, basket and level that
 * evolve, and which required-item sprites use their real atlas at a given level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EvolutionTests
{
	static void Close()
	{
		// The search runs under the current dialog's transform, so a CloseButton elsewhere in the
		// scene is not the one tapped.
		Host.Tap(Game.dialog.transform.Find("CloseButton").gameObject);
	}

	/// <summary>The N-th character of the collection screen.</summary>
	static GameObject Item(int n)
	{
		// n counts from one: Item(2) is the second collection view item on the current screen.
		return ScreenManager.finder.cached.currentState.screen.GetComponentsInChildren<CharacterCollectionViewItem>()[n - 1].gameObject;
	}

	[Fact]
	public void LevelUpWithTheNewBasketEvolvesAndTheCollectionLeadsToEachDetail()
	{
		// The save holds 30 carrots, R1 as the current basket and level 2.
		Game.Start(Game.Finished(", \"countable_items\": {\"carrots\": 30}, \"cage_items\": {\"Basket\": {\"current\": \"R1\"}}, \"character\": {\"level\": 2}"));
		Host.Tap(GameObject.Find("CollectionButton"));
		Assert.Contains("Rabbit", Game.labels);
		Assert.DoesNotContain("Clown", Game.labels);
		Host.Tap(Item(2));
		Assert.Equal("CharacterCollection", Game.screen);
		Host.Tap(GameObject.Find("BackButton"));
		Host.Tap(GameObject.Find("Basket"));
		// Four seconds let the meal end, the same wait that FeedingTests.Feed uses.
		Host.Seconds(4f);
		Assert.IsType<LevelUpDialog>(Game.dialog);
		Assert.Contains("Level up!", Game.labels);
		Assert.Contains("3", Game.labels);
		Assert.Equal("Clown", CharacterManager.finder.cached.current.id);
		Assert.True(CharacterManager.finder.cached.isCurrentCharacterNew);
		Assert.StartsWith("Clown_", Character.finder.cached.GetComponentInChildren<UISprite>().spriteName);
		// The dialogs close in this order: level up, evolved, new field, new evolution. After the
		// fourth, the detail screen shows with no dialog.
		Close();
		Assert.Contains("Your rabbit evolved!", Game.labels);
		Close();
		Assert.Contains(Localization.Get("NEW_FIELD_ADDED"), Game.labels);
		Close();
		Assert.Contains(Localization.Get("NEW_EVOLUTION_ADDED"), Game.labels);
		Close();
		Assert.Equal("CharacterDetail", Game.screen);
		Assert.Null(Game.dialog);
		Assert.Contains("Clown Rabbit", Game.labels);
		Host.Tap(GameObject.Find("BackButton"));
		Host.Tap(GameObject.Find("CollectionButton"));
		// Intersect keeps the order of Game.labels, so Rabbit must come before Clown.
		Assert.Equal(new[] { "Rabbit", "Clown" }, Game.labels.Intersect(new[] { "Rabbit", "Clown" }));
		Host.Tap(Item(1));
		Assert.Contains("Plain Rabbit", Game.labels);
		Host.Tap(GameObject.Find("BackButton"));
		Host.Tap(Item(2));
		Assert.Contains("Clown Rabbit", Game.labels);
		Assert.Contains("A rabbit who loves the new basket.", Game.labels);
		Assert.Contains("Needed cage items", Game.labels);
		var items = GameObject.Find("CharacterDetail(Clone)").GetComponentInChildren<NyankoEvolutionRequirementsView>();
		// Clown needs basket R1, tower T0 and ornament O0, read from the view's sprite names.
		Assert.Equal(new[] { "R1", "T0", "O0" }, new[] { items.basket, items.tower, items.ornament }.Select(s => s.spriteName));
		Host.Tap(GameObject.Find("BackButton"));
		Host.Tap(GameObject.Find("BackButton"));
		Assert.Equal("Home", Game.screen);
	}

	[Theory]
	[InlineData(30, "R1", 1, true)]
	[InlineData(5, "R1", 1, false)]
	[InlineData(30, "R2", 2, false)]
	public void OnlyALevelUpWithTheRequiredItemsEvolves(int carrots, string basket, int level, bool evolves)
	{
		// The more text starts with "}" to close the countable_items table that Feed leaves open.
		// 30 carrots with R1 at level 1 evolve. 5 carrots, or R2 at level 2, do not.
		FeedingTests.Feed(carrots, "}, \"cage_items\": {\"Basket\": {\"current\": \"" + basket + "\"}}, \"character\": {\"level\": " + level + "}");
		Assert.Equal(evolves ? "Clown" : "Normal", DataFinder.Cached<ICharacterData>().current);
	}

	[Theory]
	[InlineData(1, true)]
	[InlineData(5, false)]
	public void RequiredItemsAreSilhouettesUntilTheirUnlockLevel(int level, bool shadow)
	{
		Game.Start(Game.Finished(", \"character\": {\"level\": " + level + "}"));
		var rabbit = (RabbitMetadata)Object.Instantiate(AppSettingsManager.cachedSettings.characters["Clown"]);
		// The Clown metadata is cloned and its basket requirement set to R2 before a fresh
		// requirements view shows it.
		rabbit.evolutionBasket = "R2";
		var view = ((GameObject)Object.Instantiate(Resources.Load("Rabbit App/Evolution Requirements View"))).GetComponent<NyankoEvolutionRequirementsView>();
		view.Show(rabbit);
		// At level 1 the basket sprite uses an atlas other than the basket atlas, which is the
		// silhouette; at level 5 it uses the real one. The tower always uses the tower atlas.
		Assert.Equal(shadow, view.basket.atlas != RabbitCageItemAtlases.GetBasketAtlas());
		Assert.Same(RabbitCageItemAtlases.GetTowerAtlas(), view.tower.atlas);
	}
}
