using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
/// <summary>
/// Row for an activity rate: the rate with the user, group or co-counsel contact it applies to.
/// </summary>
public class ActivityRateStorage : StorageBase<long, ActivityRateJson>, IUser_Id
{
    public decimal Rate { get; set; }
    public bool Flat_Rate { get; set; }
    public long? Co_Counsel_Contact_Id { get; set; }
    public long? User_Id { get; set; }
    public long? Group_Id { get; set; }
    public override void From ( ActivityRateJson Item )
    {
        base.From ( Item );
        Rate = Item.Rate;
        Flat_Rate = Item.Flat_Rate;
        Co_Counsel_Contact_Id = Item.Co_Counsel_Contact_Id;
        User_Id = Item.User?.Id;
        Group_Id = Item.Group?.Id;
    }
}
