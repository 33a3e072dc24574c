using System;
using System.Collections;
using System.Linq;

/// <summary>
/// Carrot fields: each dumped item is a table of its holder id, metadata id, age in seconds and
/// harvested flag. The age does not grow while stored: the time away is added by SkipTime.
/// </summary>
public class RabbitFieldSettings : FieldSettings
{
    public override void LoadItems(Field field, IList items)
    {
        foreach (IDictionary item in items)
        {
            CarrotStatus status;
            string metadataId;
            LoadItem(item, out status, out metadataId);
            // An item whose holder no longer exists is dropped.
            var holder = field.itemHolders.FirstOrDefault(h => h.id == (string)item["holder"]);
            if (holder != null)
            {
                field.PlaceItemAt(status, holder);
            }
        }
    }

    public override IList DumpItems(Field field)
    {
        var items = new ArrayList();
        foreach (var holder in field.itemHolders.Where(h => h.item))
        {
            var status = (CarrotStatus)holder.item.status;
            items.Add(new Hashtable {
                { "holder", holder.id },
                { "metadata", status.metadata.id },
                { "age", (DateTime.UtcNow - status.birthtime).TotalSeconds },
                { "harvested", status.harvested }
            });
        }
        return items;
    }

    public override FieldItemStatus CreateStatus(FieldItemMetadata metadata, DateTime birthtime)
    {
        return new CarrotStatus { metadata = metadata, birthtime = birthtime };
    }

    public void LoadItem(IDictionary item, out CarrotStatus status, out string metadataId)
    {
        metadataId = (string)item["metadata"];
        status = new CarrotStatus {
            metadata = AppSettingsManager.cachedSettings.fieldItems[metadataId],
            birthtime = DateTime.UtcNow.AddSeconds(-Convert.ToDouble(item["age"])),
            harvested = Convert.ToBoolean(item["harvested"])
        };
    }
}
