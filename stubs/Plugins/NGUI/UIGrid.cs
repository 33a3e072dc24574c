// Stand-in for NGUI's UIGrid: lays its children out in cells, as NGUI does.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	/// <summary>
	/// Runs only when called; NGUI's UIGrid also repositions on its own at start.
	/// </summary>
	public void Reposition()
	{
		var t = transform;
		int x = 0, y = 0;
		for (int i = 0; i < t.childCount; ++i) {
			var child = t.GetChild(i);
			if (!child.gameObject.activeSelf) continue;
			float depth = child.localPosition.z;
			child.localPosition = (arrangement == Arrangement.Horizontal) ?
				new Vector3(cellWidth * x, -cellHeight * y, depth) :
				new Vector3(cellWidth * y, -cellHeight * x, depth);
			if (++x >= maxPerLine && maxPerLine > 0) {
				x = 0;
				++y;
			}
		}
	}
}
