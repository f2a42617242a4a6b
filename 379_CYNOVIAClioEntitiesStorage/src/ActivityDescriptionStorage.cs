using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
/// <summary>
/// Row for an activity description; the UTBMS codes are kept as ids, and the groups and rate stay
/// in the JSON.
/// </summary>
public class ActivityDescriptionStorage : StorageBase<long, ActivityDescriptionJson>
{
    public string? Name { get; set; }
    public bool Visible_To_Co_Counsel { get; set; }
    public bool Default { get; set; }
    public ActivityDescriptionType? Type { get; set; }
    public bool Accessible_To_User { get; set; }
    public long? Utbms_Activity_Id { get; set; }
    public long? Utbms_Task_Id { get; set; }
    public override void From ( ActivityDescriptionJson Item )
    {
        base.From ( Item );
        Name = Item.Name;
        Visible_To_Co_Counsel = Item.Visible_To_Co_Counsel;
        Default = Item.Default;
        Type = Item.Type;
        Accessible_To_User = Item.Accessible_To_User;
        Utbms_Activity_Id = Item.Utbms_Activity?.Id;
        Utbms_Task_Id = Item.Utbms_Task?.Id;
    }
}
