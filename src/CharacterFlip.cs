/*
 * Faces the character sprite left or right through the sign of its x scale. Each frame it follows
 * horizontal movement, unless SetLeft or SetRight was already called earlier in that frame.
 */
using UnityEngine;

public class CharacterFlip : MonoBehaviour
{
    public Transform character;
    private Transform _cachedTransform;
    private Vector3 _lastPosition;
    private int _frameLastChanged;

    public Transform cachedTransform
    {
        get { return _cachedTransform; }
    }

    public void SetLeft()
    {
		_cachedTransform.localScale = new Vector3(1, 1, 1);
		_frameLastChanged = Time.frameCount;
    }

    public void SetRight()
    {
		_cachedTransform.localScale = new Vector3(-1, 1, 1);
		_frameLastChanged = Time.frameCount;
    }

    private void Awake()
    {
        _cachedTransform = transform;
    }

    private void Start()
    {
        _lastPosition = character.transform.position;
    }

    private void Update()
    {
        if (character.transform.position == _lastPosition)
            return;

        // A direct SetLeft or SetRight earlier this frame wins over movement; a move with
        // unchanged x counts as left.
        if (Time.frameCount > _frameLastChanged)
        {
            if (character.transform.position.x <= _lastPosition.x)
                SetLeft();
            else
                SetRight();
        }

        _lastPosition = character.transform.position;
    }
}
