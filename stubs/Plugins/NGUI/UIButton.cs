// Stand-in for NGUI's UIButton and EventDelegate: a click calls the methods named in onClick, as set in NGUI's inspector.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;

	/// <summary>Calls methodName on target or, as a prefab reference names only the object, on the first component of target's object that has it.</summary>
	public void Execute()
	{
		if (target == null || string.IsNullOrEmpty(methodName)) return;
		foreach (var mb in new[] { target }.Concat(target.GetComponents<MonoBehaviour>())) {
			var method = mb.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null) {
				method.Invoke(mb, null);
				return;
			}
		}
		throw new MissingMethodException(target.GetType().Name, methodName);
	}
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick()
	{
		if (!enabled) return;
		foreach (var d in onClick.ToArray()) d.Execute();
	}
}
