/*
 * Shows a rate-the-app prompt and gives 3 boosters as a one-time reward for rating. The prompt
 * appears only when the SNS reward check is True or Error, and not while one is already open. A
 * PlayerPrefs flag, kept per bundle version, records that the user rated or refused; it stops
 * ShowIfFirstTime and further rewards.
 */
using UnityEngine;

public class ReviewRequestWithReward : MonoBehaviour
{
	public static ComponentFinderWithTag<ReviewRequestWithReward> finder = new ComponentFinderWithTag<ReviewRequestWithReward>("ReviewRequest");

	private static string reviewedKey
	{
		// Keyed by bundle version, so each new version starts with the flag unset.
		get { return string.Format("reviewed@{0}", BundleVersion.bundleVersion); }
	}

	public static bool reviewed
	{
		get { return bool.Parse(PlayerPrefs.GetString(reviewedKey, bool.FalseString)); }
		set { PlayerPrefs.SetString(reviewedKey, value.ToString()); }
	}

	public void ShowAlways()
	{
		var snsReward = AdControllerChecker.finder.cached.snsReward;
		
		// SNS Reward only target :
		if ((snsReward != AdControllerRequest.Result.True) && (snsReward != AdControllerRequest.Result.Error))
		{
			return;
		}

		// If it's already showing, stop redisplaying.
		if (ReviewRequestWindow.isOpen) return;


		var context = new ReviewRequestContext()
		{
			title = Localization.Get("REVIEW_REQUEST_TITLE"),
			message = Localization.Get("REVIEW_REQUEST_MESSAGE"),
			rate = Localization.Get("REVIEW_REQUEST_RATE_BUTTON_TEXT"),
			remind = Localization.Get("REVIEW_REQUEST_LATER_BUTTON_TEXT"),
			decline = Localization.Get("REVIEW_REQUEST_NEVER_BUTTON_TEXT"),
		};
		ReviewRequestWindow.Show(context, (response) =>
		{
			// Checked before the flag is set below, so the first Rate pays out and later ones do
			// not. Any other answer leaves the flag unset.
			if (!reviewed && response == ReviewRequestWindow.UserResponse.Rate)
			{
				var booster = DataFinder.Cached<ICountableItemsData>().Booster();
				booster.Acquire(3);
				SaveManager.finder.cached.Save();

				// Show completed message
				var md = DialogManager.finder.cached.ShowDialog<MessageDialog>();
				md.text = Localization.Get("REVIEW_REQUEST_REWARD_MESSAGE");
			}

			if (response == ReviewRequestWindow.UserResponse.Rate ||
				response == ReviewRequestWindow.UserResponse.Never)
			{
				reviewed = true;
			}
		});
	}

	public bool ShowIfFirstTime()
	{
		if (!reviewed)
		{
			ShowAlways();
			return true;
		}
		return false;
	}
}
