/*
 * A single item on the field. It holds the item's status, passes that status's metadata to its
 * animator, and exposes the animator's sprite for depth setting.
 */
using UnityEngine;

public class FieldItem : MonoBehaviour
{
    public StateManager stateManager;
    public FieldItemAnimator animator;
    public bool replaced;

    private FieldItemStatus _status;
    public float timeScale = 1;

    public FieldItemMetadata metadata
    {
        get { return _status.metadata; }
    }

    public FieldItemStatus status
    {
        get
        {
            return _status;
        }
        set
        {
            // Setting status also pushes its metadata to the animator, which PlayAnimation reads.
            _status = value;
            animator.metadata = _status.metadata;
        }
    }

    public UISprite sprite
    {
        get { return animator.spriteAnimator.Sprite; }
    }
}
