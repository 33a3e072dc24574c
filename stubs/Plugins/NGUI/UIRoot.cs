// Stand-in for NGUI's UIRoot and UICamera: the static lists of active roots and UI cameras.
using System.Collections.Generic;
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

	void OnEnable()
	{
		list.RemoveAll(c => c == null);
		list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}
}
