/*
 * Runs the litter ("fun") display in the home cage. On Start it recomputes the number of messes
 * from the time since the last cleaning, then shows that many of the three mess objects. A litter
 * box click removes one mess, resets the cleaning time, saves, and spawns cleaning particles. It
 * then pays money equal to twice the current ornament's number and plays the payout effect at the
 * ornament.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FunManager : MonoBehaviour {

	public NyankoCageItemsManager cageItemsManager;
	public GameObject cleaningParticlesGeneratorPrefab;
	public Transform cleaningParticlesLocator;
	public GameObject fun1;
	public GameObject fun2;
	public GameObject fun3;

	private static AppSettings settings {
		get { return AppSettingsManager.cachedSettings; }
	}

	private IFunData funData {
		get { return DataFinder.Cached<IFunData>(); }
	}

	private ICageItemsData cageItemsData {
		get { return DataFinder.Cached<ICageItemsData>(); }
	}

	private ICountableItemsData countableItemsData {
		get { return DataFinder.Cached<ICountableItemsData>(); }
	}

	private IEnumerable<GameObject> funs {
		get {
			yield return fun1;
			yield return fun2;
			yield return fun3;
		}
	}

	/// <summary>
	/// Shows the first funCount objects in the order fun1, fun2, fun3 and hides the rest.
	/// </summary>
	public void RefreshDisplayFuns() {
		var i = 0;
		foreach (var fun in funs) {
			if (i < funData.funCount) {
				fun.SetActive(true);
			} else {
				fun.SetActive(false);
			}
			i++;
		}
	}

	public void UpdateFunCountByTime() {
		if (funData.lastCleanTime != null) {
			// One mess accrues per six hours, rounded to the nearest whole number and capped at 3.
			// For example, 8 hours gives round(1.33) = 1 and 16 hours gives round(2.67) = 3. On
			// the first run no time is stored yet, so the clock starts now and the count is left
			// as it is.
			funData.funCount = Mathf.Min(Mathf.RoundToInt((float) ((DateTime.UtcNow - funData.lastCleanTime.Value).TotalHours / 6d)), 3);
		} else {
			funData.lastCleanTime = DateTime.UtcNow;
		}
	}

	public void CleanFun() {
		// When no mess is shown, a click does nothing and pays nothing.
		if (funData.funCount > 0) {
			funData.funCount--;
			funData.lastCleanTime = DateTime.UtcNow;
			SaveManager.finder.cached.Save();
			RefreshDisplayFuns();

			var particlesGenerator = (GameObject) Instantiate(cleaningParticlesGeneratorPrefab);
			particlesGenerator.transform.parent = cleaningParticlesLocator;
			particlesGenerator.transform.localPosition = Vector3.zero;
			particlesGenerator.transform.localScale = Vector3.one;

			// The equipped ornament's metadata is looked up by its current name, and its number is
			// doubled to give the payout.
			var quantity = NyankoCageItems.Ornaments(settings)[cageItemsData.Ornament().current].number*2;
			countableItemsData.Money().Acquire(quantity);
			SaveManager.finder.cached.Save();

			Character.finder.cached.GetComponent<PPEffectCreator>().CreateEffect(quantity, cageItemsManager.ornament.transform.position);
		}
	}

	public void OnLitterboxClick() {
		CleanFun();
	}

	void Start() {
		// The count is updated before the refresh so the display matches the elapsed time.
		UpdateFunCountByTime();
		RefreshDisplayFuns();
	}

}
