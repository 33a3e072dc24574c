/*
 * Decides whether to show AdDialog when the Home state was left, or was the last state at startup.
 * The checker's adIcons result must be True or Error. Then, after a 0.5 delay on its own
 * EventScheduler, the field is dumped and saved and the saved field data is inspected. The dialog
 * appears only when tutorial progress is at least 100 and the current field has items, of which at
 * most 5 are harvestable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class AdDialogManager : MonoBehaviour
{
  EventScheduler _scheduler;

  void Awake()
  {
    _scheduler = gameObject.AddComponent<EventScheduler>();
  }

  void Start()
  {
    if (ScreenManager.finder.cached.stateManager.lastStateName == "Home")
    {
      ShowAdDialog();
    }
  }

  void ShowAdDialog()
  {
    var isAdAvailable = AdControllerChecker.finder.cached.adIcons == AdControllerRequest.Result.True || AdControllerChecker.finder.cached.adIcons == AdControllerRequest.Result.Error;
    if (!isAdAvailable)
    {
      return;
    }

    _scheduler.ScheduleEvent(() =>
    {
      Field.finder.cached.DumpItems();
      SaveManager.finder.cached.Save();

      var fieldData = DataFinder.Cached<IFieldData>();

      Debug.Log(string.Format("AdDialogManager.Start: progress={0}, all={1}, woolly={2}",
        DataFinder.Cached<ITutorialData>().progress,
        ((IList)fieldData.fieldItems[Field.finder.cached.fieldMetadata.id]).Count,
        CountHarvestableSheep((IList)fieldData.fieldItems[Field.finder.cached.fieldMetadata.id])));

      // Example: progress 100 with 8 items, 3 of them harvestable, shows the dialog; 6
      // harvestable, or an empty field, does not.
      if (DataFinder.Cached<ITutorialData>().progress >= 100 && ((IList)fieldData.fieldItems[Field.finder.cached.fieldMetadata.id]).Count > 0 && CountHarvestableSheep((IList)fieldData.fieldItems[Field.finder.cached.fieldMetadata.id]) <= 5)
      {
        DialogManager.finder.cached.ShowDialog<AdDialog>(null);
      }
    }, 0.5f);
  }

  int CountHarvestableSheep(IList fieldItems)
  {
    // This cast requires the app's field settings to be RabbitFieldSettings; any other type throws
    // InvalidCastException.
    var fieldSettings = (RabbitFieldSettings)AppSettingsManager.cachedSettings.fieldSettings;
    var count = 0;
    foreach (IDictionary e in fieldItems)
    {
      CarrotStatus status;
      string metadataId;
      fieldSettings.LoadItem(e, out status, out metadataId);
      if (status.harvestable)
      {
        count++;
      }
    }
    return count;
  }

  void OnScreenChanged(object sender, StateChangedEventArgs e)
  {
    if (e.from == "Home")
    {
      ShowAdDialog();
    }
  }
}
