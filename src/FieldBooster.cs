using System;
using UnityEngine;

/// <summary>
/// The Field's booster button and the boost's listener: a used booster starts an instant boost, the
/// generator grows the boost's items, and when the fever ends they are shown and granted and the
/// boost finishes.
/// </summary>
public class FieldBooster : MonoBehaviour
{
    public FieldItemGenerator generator;

    private BoostGeneratedFieldItems _generatedItems;

    public void UseBooster()
    {
        var booster = DataFinder.Cached<ICountableItemsData>().Booster();
        if (booster.count <= 0)
        {
            return;
        }
        booster.Consume(1);
        InstantBoostManager.finder.cached.StartInstantBoost();
    }

    private void Start()
    {
        InstantBoostManager.finder.cached.boostStarted += OnBoostStarted;
        FeverManager.finder.cached.feverFinished += OnFeverFinished;
    }

    private void OnDestroy()
    {
        if (InstantBoostManager.finder.Cached(true)) { InstantBoostManager.finder.cached.boostStarted -= OnBoostStarted; }
        if (FeverManager.finder.Cached(true)) { FeverManager.finder.cached.feverFinished -= OnFeverFinished; }
    }

    private void OnBoostStarted(object sender, EventArgs e)
    {
        _generatedItems = generator.StartBoost();
    }

    private void OnFeverFinished(object sender, EventArgs e)
    {
        generator.IsBoosting = false;
        // The context is made before the products are granted, so it can tell which kinds are new.
        DialogManager.finder.cached.ShowDialog<BoostGeneratedItemsDialog>().context = new BoostGeneratedItemsUIContext(_generatedItems);
        FieldProductAcquisition.AcquireGeneratedProducts(_generatedItems);
        InstantBoostManager.finder.cached.FinishInstantBoost();
    }
}
