/*
 * A button leading to another field. Initialize takes that field's metadata and locks or unlocks
 * the button by its unlock state. The press handlers either switch to that field's screen or show
 * a message with its unlock level.
 */
using UnityEngine;

public class FieldToOtherFieldButton : MonoBehaviour
{
    private FieldMetadata _fieldMetadata;
    
    [SerializeField]
    private string targetFieldId;

    [SerializeField]
    private StateManager stateManager;

    private IFieldData fieldData
    {
        get { return DataFinder.Cached<IFieldData>(); }
    }

    public string TargetFieldId
    {
        get { return targetFieldId; }
    }
    
    private void Lock()
    {
        stateManager.ChangeState("Locked");
    }
    
    private void Unlock()
    {
        stateManager.ChangeState("Unlocked");
    }

    public void BackToCage()
    {
        // Uses the metadata passed to Initialize, so Initialize must run first. It also stores
        // targetFieldId as the current field.
        ScreenManager.finder.cached.GoTo(_fieldMetadata.GetFieldScreenName());
        fieldData.currentFieldId = targetFieldId;
    }

    public void ShowLockMessage()
    {
        var dialog = DialogManager.finder.cached.ShowDialog<MessageDialog>();
        // The localized format string receives the unlock level as {0}.
        dialog.text = string.Format(Localization.Get("CAGE_ITEM_LOCKED"), _fieldMetadata.UnlockLevel);
    }

    public void Initialize(FieldMetadata metadata)
    {
        _fieldMetadata = metadata;
        if (metadata.IsUnlocked())
        {
            Unlock();
        }
        else
        {
            Lock();
        }
    }
}
