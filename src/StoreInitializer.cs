/*
 * Selects the Android store state and hands its AndroidStore the product ids from the IAP
 * settings.
 */
using System.Linq;

using UnityEngine;

public class StoreInitializer : MonoBehaviour {
#pragma warning disable 649
	[SerializeField]
	public StateManager store;
#pragma warning restore 649

	static IAPSettings iapSettings
	{
		get { return AppSettingsManager.cachedSettings.iapSettings; }
	}

	void Start()
	{
		var state = store.ChangeState("Android");
		// ToArray gives AndroidStore its own array, apart from the settings list.
		state.GetComponent<AndroidStore>().productIds = iapSettings.productIds.ToArray();
	}
}
