/*
 * Saves the sibling Field's items whenever the save manager raises saving, and again just before
 * this field's screen is destroyed.
 */
using System;
using UnityEngine;

public class FieldDumpTrigger : MonoBehaviour
{
    private Field _field;
    
    private void Awake()
    {
        _field = GetComponent<Field>();
    }

    private void Start()
    {
        SaveManager.finder.cached.saving += OnSaving;
    
        // The screen is found by the field's screen name, so fieldMetadata must be set before
        // Start.
        ScreenManager.finder.cached.GetState(_field.fieldMetadata.GetFieldScreenName()).beforeScreenDestroy += OnBeforeScreenViewDestroy;
    }
    
    private void OnDestroy()
    {
        // Each unsubscribe is skipped when its manager is not found.
        if (SaveManager.finder.Cached()) { SaveManager.finder.cached.saving -= OnSaving; }
        
        if (ScreenManager.finder.Cached()) { ScreenManager.finder.cached.GetState(_field.fieldMetadata.GetFieldScreenName()).beforeScreenDestroy -= OnBeforeScreenViewDestroy; }
    }
    
    private void OnSaving(object sender, EventArgs e)
    {
        _field.DumpItems();
    }
    
    private void OnBeforeScreenViewDestroy(object sender, EventArgs e)
    {
        _field.DumpItems();
    }
}
