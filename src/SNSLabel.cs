/*
 * Hides this object on wake unless the SNS reward check returned True or Error.
 */
using UnityEngine;

public class SNSLabel : MonoBehaviour
{
	private void Awake()
	{
		bool shouldAppear = (AdControllerChecker.finder.cached.snsReward == AdControllerRequest.Result.True) ||
			(AdControllerChecker.finder.cached.snsReward == AdControllerRequest.Result.Error);
		gameObject.SetActive(shouldAppear);
	}
}
