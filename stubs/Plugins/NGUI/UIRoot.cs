// Stand-in for NGUI's UIRoot and UICamera: the static lists of active roots and UI cameras; the camera hands a touch to the
// frontmost collider at the pointer whose widget is shown, as OnPress, and on release OnPress(false) and OnClick.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public static List<UIRoot> list = new List<UIRoot>();

	void OnEnable()
	{
		list.RemoveAll(r => r == null);
		list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}
}

public class UICamera : MonoBehaviour
{
	public static List<UICamera> list = new List<UICamera>();

	GameObject pressed;

	void OnEnable()
	{
		list.RemoveAll(c => c == null);
		list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0)) {
			pressed = Hovered();
			if (pressed) pressed.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		} else if (Input.GetMouseButtonUp(0) && pressed) {
			var go = pressed;
			pressed = null;
			var released = Hovered();
			go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			if (go && released == go) go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>The object of the nearest collider under the pointer, passing over those whose widget is hidden.</summary>
	GameObject Hovered()
	{
		foreach (var hit in Physics.RaycastAll(camera.ScreenPointToRay(Input.mousePosition), Mathf.Infinity, -1).OrderBy(h => h.distance)) {
			var widget = hit.collider.GetComponent<UIWidget>();
			if (widget == null || widget.enabled) return hit.collider.gameObject;
		}
		return null;
	}
}
