// Stand-in for nend's icon ad view: logs Show and Hide.
using UnityEngine;

public class NendAdIcon : MonoBehaviour
{
	public void Show()
	{
		Debug.Log("nend: icon Show");
	}

	public void Hide()
	{
		Debug.Log("nend: icon Hide");
	}
}
