/*
 * Creates each root game object inactive through Root, which records it in roots, and hangs
 * children and components under it through Child. Only after every object is made and every field
 * wired does the closing loop activate the roots in the order they were created. Unity runs a
 * component's Awake when its object becomes active, so components that look others up by tag
 * during Awake find them already built. Children are created active but stay dormant under their
 * inactive root; the store states, the interstitial, the tutorial arrow and the sheep god's root
 * are switched off explicitly so that activation leaves them off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LightGameFramework.GoogleAds;
using UnityEngine;

/// <summary>
/// The main scene's root objects with the tags their finders use, built inactive, set up as the
/// inspector would, then awoken in order: settings and save first, the screens last.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Filled by Root in creation order; that order is the activation order at the end of Build.
	/// </summary>
	static List<GameObject> roots;

	/// <param name="forcedLanguage">AppLocalization's inspector field: a column name, or null for the device language.</param>
	public static void Build(string forcedLanguage = null)
	{
		// A fresh list on each call, so the final loop activates only the objects this call made.
		roots = new List<GameObject>();
		Root("AppSettingsManager", "AppSettingsManager").AddComponent<AppSettingsManager>();
		Root("SubCharacterSettingsManager", "SubCharacterSettingsManager").AddComponent<SubCharacterSettingsManager>();
		// Set while the object is still inactive, so the value is in place before the component's
		// Awake runs.
		Root("AppLocalization").AddComponent<AppLocalization>().forcedLanguage = forcedLanguage;

		var save = Root("SaveManager", "SaveManager");
		// GameStorage lives on the same object and is handed to SaveManager as its storage.
		save.AddComponent<SaveManager>().storage = save.AddComponent<GameStorage>();

		var data = Root("Data", "Data");
		// All twelve data components share the one object tagged Data.
		foreach (var type in new[] { typeof(CountableItemsData), typeof(LevelData), typeof(CharacterData), typeof(SubCharacterData),
			typeof(CageItemsData), typeof(FieldData), typeof(FunData), typeof(OrnamentData), typeof(TreasureBoxData),
			typeof(IAPData), typeof(LoginBonusData), typeof(TutorialData) })
			data.AddComponent(type);

		Root("AdControllerChecker", "AdControllerChecker").AddComponent<AdControllerChecker>();
		Root("Tapjoy", "Tapjoy").AddComponent<TapjoyManager>();
		Root("ReviewRequest", "ReviewRequest").AddComponent<ReviewRequestWithReward>();
		Root("LoginBonusManager", "LoginBonusManager").AddComponent<LoginBonusManager>();
		Root("CharacterManager", "CharacterManager").AddComponent<CharacterManager>();
		Root("SubCharacterManager", "SubCharacterManager").AddComponent<SubCharacterManager>();
		var levelUp = Root("LevelUpDialogManager", "LevelUpDialogManager");
		// Both components sit on one object; LevelUpEvents gets the dialog manager through its
		// field.
		levelUp.AddComponent<LevelUpEvents>().levelUpDialogManager = levelUp.AddComponent<LevelUpDialogManager>();

		var bgm = Root("BGMManager", "BGMManager");
		// One looping AudioSource child per BGMType value, named after the value and given a
		// 120-second clip of the same name.
		foreach (BGMType type in Enum.GetValues(typeof(BGMType))) {
			var source = Child(bgm, type.ToString()).AddComponent<AudioSource>();
			source.clip = new AudioClip { name = type.ToString(), length = 120f };
			source.loop = true;
		}
		bgm.AddComponent<BGMManager>();

		// A StateManager with the states None and ComeBackToHome; the ad state and its ad are
		// switched off here, and the ChangeState call at the end of Build picks the starting
		// state.
		var interstitials = Root("AdMobInterstitials", "AdMobInterstitials").AddComponent<StateManager>();
		Child(interstitials.gameObject, "None");
		var comeBack = Child(interstitials.gameObject, "ComeBackToHome").AddComponent<InterstitialAdState>();
		comeBack.stateManager = interstitials;
		comeBack.ad = Child(comeBack.gameObject, "Interstitial").AddComponent<GoogleAdsInterstitialAd>();
		comeBack.ad.gameObject.SetActive(false);
		comeBack.gameObject.SetActive(false);

		// The store's states are tagged Store: the active one is the IStore PurchasableItemsView finds.
		var store = Root("Store");
		store.AddComponent<StoreInitializer>().store = store.AddComponent<StateManager>();
		Child(store, "Android", "Store").AddComponent<AndroidStore>();
		// The editor store's products are the productStubs of a new RabbitIAPSettings.
		Child(store, "Editor", "Store").AddComponent<EditorStore>().products = new RabbitIAPSettings().productStubs.ToArray();
		Child(store, "IOS", "Store").AddComponent<IOSStore>();
		// Every platform state starts inactive, so none is active before the store's StateManager
		// chooses one.
		for (int i = 0; i < store.transform.childCount; i++)
			store.transform.GetChild(i).gameObject.SetActive(false);

		Root("BootPopupManager").AddComponent<BootPopupManager>();
		Root("NotificationScheduler").AddComponent<NotificationScheduler>();
		Root("AppliPromotionManager").AddComponent<AppliPromotionManager>();
		var ads = Root("UnityAdsNetwork").AddComponent<UnityAdsNetwork>();
		ads.androidSettings = new UnityAdsNetwork.Settings { gameId = "1000000" };
		ads.iosSettings = new UnityAdsNetwork.Settings { gameId = "1000001" };
		Root("InstantBoostManager", "InstantBoostManager").AddComponent<InstantBoostManager>();
		// Kept so the sheep god and HideObjectsInFever below can be handed the same FeverManager.
		var fever = Root("FeverManager", "FeverManager").AddComponent<FeverManager>();

		var tutorial = Root("Tutorial Manager", "TutorialManager");
		// Each of the nine phase types gets its own child named after the type; TutorialManager
		// goes on the parent.
		foreach (var type in new[] { typeof(TutorialGoToFieldPhase), typeof(TutorialHarvestWoolPhase), typeof(TutorialFeverPhase),
			typeof(TutorialGoBackToHomePhase), typeof(TutorialPlayWithBallPhase), typeof(TutorialPlaceCageItemPhase),
			typeof(TutorialEvolutionPhase), typeof(TutorialCheckLoginBonusPhase), typeof(TutorialCompletePhase) })
			Child(tutorial, type.Name).AddComponent(type);
		tutorial.AddComponent<TutorialManager>();

		var ui = Root("UI Root");
		// Child copies the parent's layer, so every object created under UI Root after this line
		// is on the NGUI layer.
		ui.layer = LayerMask.NameToLayer("NGUI");
		ui.AddComponent<UIRoot>();
		// NGUI's root shrinks its 960-pixel-high UI to 2 world units.
		ui.transform.localScale = Vector3.one * (2f / 960f);
		var camera = Child(ui, "Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<UICamera>();
		// Child's z sets the layering; going by the sheep god note below, the arrow at -200 sits
		// before dialogs at -100, and those before the screens at 0.
		Child(ui, "DialogManager", "DialogManager", -100f).AddComponent<DialogManager>();
		var arrow = Child(ui, "TutorialArrow", "TutorialArrow", -200f).AddComponent<TutorialArrow>();
		arrow.arrow = Child(arrow.gameObject, "Arrow");
		arrow.arrow.AddComponent<UISprite>().spriteName = "Arrow";
		// Hidden until TutorialArrow shows it.
		arrow.arrow.SetActive(false);
		// The fever's sheep god rises 400 px in front of the screens and sets again; the booster button and the ways off the field hide.
		var god = Child(ui, "SheepGod", "Untagged", -50f).AddComponent<SheepGod>();
		god.feverManager = fever;
		god.root = Child(god.gameObject, "Root");
		god.root.SetActive(false);
		god.sheepSprite = Child(god.root, "Sheep").AddComponent<UISprite>();
		// Two tweens on the same object, one from y 0 to 400 and one back; Tween leaves both
		// disabled.
		god.rising = Tween(god.gameObject, 0f, 400f);
		god.setting = Tween(god.gameObject, 400f, 0f);
		god.sunshine = Child(god.gameObject, "Sunshine").AddComponent<StateManager>();
		god.sunshine.states = new[] { Child(god.sunshine.gameObject, "Front"), Child(god.sunshine.gameObject, "Back") };
		var hide = Child(ui, "HideObjectsInFever").AddComponent<HideObjectsInFever>();
		hide.feverManager = fever;
		// No objects are listed; only objects with the three tags below are hidden.
		hide.objects = new GameObject[0];
		hide.tags = new[] { "FlowerFoodButton", "FieldBackButton", "FieldToOtherFieldButton" };
		var screens = Child(ui, "ScreenManager", "ScreenManager", 0f);
		screens.AddComponent<ScreenManager>();
		screens.AddComponent<GAViewChangeTracker>();
		// Created after UI Root, so when it activates, the ScreenManager already exists for
		// DebugGUIScreenPanel's Awake to subscribe to.
		var debug = Root("Debug GUI");
		debug.AddComponent<DebugGUI.Window>();
		debug.AddComponent<DebugGUIScreenPanel>();

		foreach (var go in roots)
			go.SetActive(true);
		// The interstitials' initial state, as set in the inspector.
		interstitials.ChangeState("None");
	}

	/// <summary>
	/// Deactivated before anything is added, so the components put on it do not Awake until Build's
	/// final loop.
	/// </summary>
	static GameObject Root(string name, string tag = "Untagged")
	{
		var go = new GameObject(name);
		go.SetActive(false);
		go.tag = tag;
		roots.Add(go);
		return go;
	}

	/// <summary>
	/// Only y moves; x stays 0 and z stays -50 at both ends.
	/// </summary>
	static TweenPosition Tween(GameObject go, float fromY, float toY)
	{
		var tween = go.AddComponent<TweenPosition>();
		tween.from = new Vector3(0f, fromY, -50f);
		tween.to = new Vector3(0f, toY, -50f);
		tween.enabled = false;
		return tween;
	}

	/// <summary>
	/// Setting transform.parent keeps the world position and scale, so both are reset afterwards;
	/// under UI Root's 2/960 scale a child would otherwise get a local scale of 480.
	/// </summary>
	static GameObject Child(GameObject parent, string name, string tag = "Untagged", float z = 0f)
	{
		var go = new GameObject(name);
		go.tag = tag;
		go.layer = parent.layer;
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(0f, 0f, z);
		go.transform.localScale = Vector3.one;
		return go;
	}
}
