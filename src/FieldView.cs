/*
 * Sets up a field screen. Awake instantiates the background prefab and hands this view's metadata
 * to the child Field. Start initializes each button to another field with that target field's
 * metadata.
 */
using UnityEngine;

public class FieldView : MonoBehaviour
{
    public FieldMetadata fieldMetadata;

    [SerializeField]
    private FieldToOtherFieldButton[] otherFieldButtons;

    private void Awake()
    {
        var bg = (GameObject)Instantiate(Resources.Load(fieldMetadata.bgFileResourcesPath, typeof(GameObject)));
        // The background becomes a child of this view, with its scale reset to one.
        bg.transform.parent = transform;
        bg.transform.localScale = Vector3.one;

        // Done in Awake so the Field already has its metadata when its own Start loads the saved
        // items.
        var field = GetComponentInChildren<Field>();
        field.fieldMetadata = fieldMetadata;
    }

    private void Start()
    {
        InitializeButtons();        
    }

    private void InitializeButtons()
    {
        for (int i = 0; i < otherFieldButtons.Length; ++i)
        {
            var otherFieldButton = otherFieldButtons[i];    
            otherFieldButton.Initialize(FieldMetadata.GetFieldMetadata(otherFieldButton.TargetFieldId));
        }
    }
}
