/*
 * Picks between two shop menus from the ad controller's snsReward result, and locks the shop line
 * button whenever that result is True or Error while lineStore is not True.
 */
using UnityEngine;

public class ShopView : MonoBehaviour {
#pragma warning disable 649
	[SerializeField]
	public GameObject menu;
	[SerializeField]
	public GameObject menuWithLineStore;
#pragma warning restore 649

	void Awake() {
		// The menu is chosen once, in Awake; later changes affect only Update's lock.
		ApplyResult(AdControllerChecker.finder.cached.snsReward);
	}
	
	void ApplyResult(AdControllerRequest.Result result) {
		// True and Error both show menuWithLineStore; any other result shows the plain menu.
		if (result == AdControllerRequest.Result.True || 
			result == AdControllerRequest.Result.Error) {
			menu.SetActive(false);
			menuWithLineStore.SetActive(true);
		} else {
			menu.SetActive(true);
			menuWithLineStore.SetActive(false);
		}
	}

	void Update() {
		AdControllerRequest.Result snsReward = AdControllerChecker.finder.cached.snsReward;
		if (snsReward == AdControllerRequest.Result.True ||
			snsReward == AdControllerRequest.Result.Error)
		{
			var lineStore = AdControllerChecker.finder.cached.lineStore;
			// While the condition holds, the Locked state is set again every frame.
			if(lineStore != AdControllerRequest.Result.True) {
				TutorialHelper.shopLineButton.cached.ChangeState("Locked");
			}
		}
	}
}
