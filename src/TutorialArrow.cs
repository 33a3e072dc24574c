using UnityEngine;

/// <summary>
/// Points at a target found by tag or else by name, or at a Transform, following it each frame; the offset is in the
/// arrow's parent space (UI pixels).
/// </summary>
public class TutorialArrow : MonoBehaviour
{
	public static readonly ComponentFinderWithTag<TutorialArrow> finder = new ComponentFinderWithTag<TutorialArrow>("TutorialArrow");

	/// <summary>
	/// The visible arrow, a child shown and hidden.
	/// </summary>
	public GameObject arrow;

	private Transform _target;
	private Vector3 _offset;

	public Transform target
	{
		get { return _target; }
	}

	public void ShowWithSnap(string targetTag)
	{
		ShowWithSnap(targetTag, Vector3.zero);
	}

	/// <summary>
	/// Hides the arrow while no active object has the tag or name.
	/// </summary>
	public void ShowWithSnap(string targetTag, Vector3 offset)
	{
		var target = GameObject.FindWithTag(targetTag);
		if (!target)
			target = GameObject.Find(targetTag);
		if (target)
			Show(target.transform, offset);
		else
			Hide();
	}

	public void ShowWithSnap(Transform target)
	{
		Show(target, Vector3.zero);
	}

	public void Hide()
	{
		_target = null;
		arrow.SetActive(false);
	}

	private void Show(Transform target, Vector3 offset)
	{
		_target = target;
		_offset = offset;
		arrow.SetActive(true);
		Snap();
	}

	private void LateUpdate()
	{
		if (_target)
			Snap();
		else if (arrow.activeSelf)
			Hide();
	}

	private void Snap()
	{
		transform.position = _target.position;
		transform.localPosition += _offset;
	}
}
