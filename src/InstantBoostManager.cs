/*
 * Announces the start and end of an instant boost through two events. It also offers helpers to
 * show the generated-items dialog for a result and to list every unlocked field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InstantBoostManager : MonoBehaviour
{
    public static readonly ComponentFinderWithTag<InstantBoostManager> finder = new ComponentFinderWithTag<InstantBoostManager>("InstantBoostManager");

    private const int RARE_PICK_COUNT = 1;
    private const int NORMAL_PICK_COUNT = 4;

    public event EventHandler boostStarted;
    public event EventHandler boostFinished;

    private Field field
    {
        get { return Field.finder.cached; }
    }

    /// <summary>
    /// Looked up with GetComponent on every access.
    /// </summary>
    private FieldItemGenerator generator
    {
        get { return field.GetComponent<FieldItemGenerator>(); }
    }

    public void StartInstantBoost()
    {
        OnBoostStarted();
    }

    public void FinishInstantBoost()
    {
        OnBoostFinished();
    }

    private void BeginBoostStartEffect(Action onFinished)
    {
        // Calls onFinished immediately, so the caller continues synchronously.
        onFinished();
    }

    private void AfterBoostStartEffectFinished()
    {
    }
    
    private void ShowAcquiredItemsView(BoostGeneratedItemsUIContext context)
    {
        var dialog = DialogManager.finder.Cached(false).ShowDialog<BoostGeneratedItemsDialog>();
        // The context is assigned only after the dialog is shown.
        dialog.context = context;
    }

    private void OnBoostStarted()
    {
        // Raised only when at least one handler is subscribed.
        if (boostStarted != null)
        {
            boostStarted(this, EventArgs.Empty);
        }
    }

    private void OnBoostFinished()
    {
        if (boostFinished != null)
        {
            boostFinished(this, EventArgs.Empty);
        }
    }

    private IEnumerable<FieldMetadata> GetAllUnlockedFields()
    {
        // Loads every FieldMetadata asset under Resources/Fields on each call. Because the method
        // is lazy, loading runs only when enumeration starts.
        var allFieldMetadatas = Resources.LoadAll<FieldMetadata>("Fields");
        foreach (var fieldMetadata in allFieldMetadatas)
        {
            if (fieldMetadata.IsUnlocked())
            {
                yield return fieldMetadata;
            }
        }
    }
}
