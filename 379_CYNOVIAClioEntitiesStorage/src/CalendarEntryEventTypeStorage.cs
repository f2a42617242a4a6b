using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
/// <summary>
/// Row for a calendar entry event type (category) with its colour.
/// </summary>
public class CalendarEntryEventTypeStorage : StorageBase<long, CalendarEntryEventTypeJson>
{
    public string? Name { get; set; }
    public CalendarJsonColor Color { get; set; }
    public override void From ( CalendarEntryEventTypeJson Item )
    {
        base.From ( Item );
        Name = Item.Name;
        Color = Item.Color;
    }
}
