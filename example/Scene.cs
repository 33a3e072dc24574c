using System;
using System.Collections.Generic;
using LightGameFramework.GoogleAds;
using UnityEngine;

/// <summary>
/// The main scene's root objects with the tags their finders use, built inactive, set up as the
/// inspector would, then awoken in order: settings and save first, the screens last.
/// </summary>
public static class Scene
{
	static List<GameObject> roots;

	/// <param name="forcedLanguage">AppLocalization's inspector field: a column name, or null for the device language.</param>
	public static void Build(string forcedLanguage = null)
	{
		roots = new List<GameObject>();
		Root("AppSettingsManager", "AppSettingsManager").AddComponent<AppSettingsManager>();
		Root("SubCharacterSettingsManager", "SubCharacterSettingsManager").AddComponent<SubCharacterSettingsManager>();
		Root("AppLocalization").AddComponent<AppLocalization>().forcedLanguage = forcedLanguage;

		var save = Root("SaveManager", "SaveManager");
		save.AddComponent<SaveManager>().storage = save.AddComponent<GameStorage>();

		var data = Root("Data", "Data");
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
		levelUp.AddComponent<LevelUpEvents>().levelUpDialogManager = levelUp.AddComponent<LevelUpDialogManager>();

		var bgm = Root("BGMManager", "BGMManager");
		foreach (BGMType type in Enum.GetValues(typeof(BGMType))) {
			var source = Child(bgm, type.ToString()).AddComponent<AudioSource>();
			source.clip = new AudioClip { name = type.ToString(), length = 120f };
			source.loop = true;
		}
		bgm.AddComponent<BGMManager>();

		var interstitials = Root("AdMobInterstitials", "AdMobInterstitials").AddComponent<StateManager>();
		Child(interstitials.gameObject, "None");
		var comeBack = Child(interstitials.gameObject, "ComeBackToHome").AddComponent<InterstitialAdState>();
		comeBack.stateManager = interstitials;
		comeBack.ad = Child(comeBack.gameObject, "Interstitial").AddComponent<GoogleAdsInterstitialAd>();
		comeBack.ad.gameObject.SetActive(false);
		comeBack.gameObject.SetActive(false);

		var store = Root("Store", "Store");
		store.AddComponent<StoreInitializer>().store = store.AddComponent<StateManager>();
		var android = Child(store, "Android");
		android.AddComponent<AndroidStore>();
		android.SetActive(false);

		Root("BootPopupManager").AddComponent<BootPopupManager>();
		Root("NotificationScheduler").AddComponent<NotificationScheduler>();
		var ads = Root("UnityAdsNetwork").AddComponent<UnityAdsNetwork>();
		ads.androidSettings = new UnityAdsNetwork.Settings { gameId = "1000000" };
		ads.iosSettings = new UnityAdsNetwork.Settings { gameId = "1000001" };
		Root("InstantBoostManager", "InstantBoostManager").AddComponent<InstantBoostManager>();
		Root("FeverManager", "FeverManager").AddComponent<FeverManager>();

		var tutorial = Root("Tutorial Manager", "TutorialManager");
		foreach (var type in new[] { typeof(TutorialGoToFieldPhase), typeof(TutorialHarvestWoolPhase), typeof(TutorialFeverPhase),
			typeof(TutorialGoBackToHomePhase), typeof(TutorialPlayWithBallPhase), typeof(TutorialPlaceCageItemPhase),
			typeof(TutorialEvolutionPhase), typeof(TutorialCheckLoginBonusPhase), typeof(TutorialCompletePhase) })
			Child(tutorial, type.Name).AddComponent(type);
		tutorial.AddComponent<TutorialManager>();

		var ui = Root("UI Root");
		ui.layer = LayerMask.NameToLayer("NGUI");
		ui.AddComponent<UIRoot>();
		var camera = Child(ui, "Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<UICamera>();
		Child(ui, "DialogManager", "DialogManager", -100f).AddComponent<DialogManager>();
		var arrow = Child(ui, "TutorialArrow", "TutorialArrow", -200f).AddComponent<TutorialArrow>();
		arrow.arrow = Child(arrow.gameObject, "Arrow");
		arrow.arrow.AddComponent<UISprite>().spriteName = "Arrow";
		arrow.arrow.SetActive(false);
		var screens = Child(ui, "ScreenManager", "ScreenManager", 0f);
		screens.AddComponent<ScreenManager>();
		screens.AddComponent<GAViewChangeTracker>();

		foreach (var go in roots)
			go.SetActive(true);
		// The interstitials' initial state, as set in the inspector.
		interstitials.ChangeState("None");
	}

	static GameObject Root(string name, string tag = "Untagged")
	{
		var go = new GameObject(name);
		go.SetActive(false);
		go.tag = tag;
		roots.Add(go);
		return go;
	}

	static GameObject Child(GameObject parent, string name, string tag = "Untagged", float z = 0f)
	{
		var go = new GameObject(name);
		go.tag = tag;
		go.layer = parent.layer;
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(0f, 0f, z);
		return go;
	}
}
