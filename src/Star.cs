/*
 * Toggles a star by showing either its lit sprite or its unlit one.
 */
using UnityEngine;

public class Star : MonoBehaviour
{
	[SerializeField]
	UISprite onStar;
	[SerializeField]
	UISprite offStar;

	public void TurnOn()
	{
		onStar.enabled = true;
		offStar.enabled = false;
	}

	public void TurnOff()
	{
		onStar.enabled = false;
		offStar.enabled = true;
	}
}
