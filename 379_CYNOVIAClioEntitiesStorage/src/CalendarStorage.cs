using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
/// <summary>
/// Row for a calendar; its owner is kept as the creator id.
/// </summary>
public class CalendarStorage : StorageBase<long, CalendarJson>
{
    public string? Name { get; set; }
    public CalendarType Type { get; set; }
    public long? Creator_Id { get; set; }
    public override void From ( CalendarJson Item )
    {
        base.From ( Item );
        Name = Item.Name;
        Type = Item.Type;
        Creator_Id = Item.Creator?.Id;
    }
}
