using UnityEngine;

public class ShopView : MonoBehaviour {
#pragma warning disable 649
	[SerializeField]
	public GameObject menu;
	[SerializeField]
	public GameObject menuWithLineStore;
#pragma warning restore 649

	void Awake() {
		ApplyResult(AdControllerChecker.finder.cached.snsReward);
	}
	
	void ApplyResult(AdControllerRequest.Result result) {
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
		AdControllerRequest.Result snsRewardCanBeParcticed = AdControllerChecker.finder.cached.snsReward;
		if (snsRewardCanBeParcticed == AdControllerRequest.Result.True ||
			snsRewardCanBeParcticed == AdControllerRequest.Result.Error)
		{
			var request = AdControllerChecker.finder.cached.lineStore;
			if(request != AdControllerRequest.Result.True) {
				TutorialHelper.shopLineButton.cached.ChangeState("Locked");
			}
		}
	}
}
