using UnityEngine;

public class ShopRewardButton : MonoBehaviour
{
	/// <summary>
	/// Opens the review request window; its reward is given once per version.
	/// </summary>
	void OnClick()
	{
		ReviewRequestWithReward.finder.cached.ShowAlways();
	}
}
