using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
/// <summary>
/// Row for a calendar entry; like the entry itself it is keyed by a string. Linked records are kept
/// as ids; the attendees, calendars, reminders, time entries and conference meeting stay in the
/// JSON.
/// </summary>
public class CalendarEntryStorage : StorageBase<string, CalendarEntryJson>, IMatter_Id
{
    public string? Summary { get; set; }
    public string? Description { get; set; }
    public string? Location { get; set; }
    public DateTimeOffset? Start_At { get; set; }
    public DateTimeOffset? End_At { get; set; }
    public bool All_Day { get; set; }
    public string? Recurrence_Rule { get; set; }
    public bool Court_Rule { get; set; }
    public CalendarPermission Permission { get; set; }
    public long? Matter_Id { get; set; }
    public long? Matter_Docket_Id { get; set; }
    public long? Calendar_Owner_Id { get; set; }
    public string? Parent_Calendar_Entry_Id { get; set; }
    public long? Calendar_Entry_Event_Type_Id { get; set; }
    public override void From ( CalendarEntryJson Item )
    {
        base.From ( Item );
        Summary = Item.Summary;
        Description = Item.Description;
        Location = Item.Location;
        Start_At = Item.Start_At;
        End_At = Item.End_At;
        All_Day = Item.All_Day;
        Recurrence_Rule = Item.Recurrence_Rule;
        Court_Rule = Item.Court_Rule;
        Permission = Item.Permission;
        Matter_Id = Item.Matter?.Id;
        Matter_Docket_Id = Item.Matter_Docket?.Id;
        Calendar_Owner_Id = Item.Calendar_Owner?.Id;
        Parent_Calendar_Entry_Id = Item.Parent_Calendar_Entry?.Id;
        Calendar_Entry_Event_Type_Id = Item.Calendar_Entry_Event_Type?.Id;
    }
}
