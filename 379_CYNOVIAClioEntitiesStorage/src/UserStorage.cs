/*
 * Flattens a user JSON item into storage. Flags, names, contact details, rate, time zone and
 * subscription type are copied directly. The nested default activity description, account, avatar
 * and job title are reduced to ids.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
public class UserStorage : StorageBase<long, UserJson>
{
    public bool Account_Owner { get; set; }
    public bool Clio_Connect { get; set; }
    public bool Court_Rules_Default_Attendee { get; set; }
    public long Default_Calendar_Id { get; set; }
    public string Email { get; set; }
    public bool Enabled { get; set; }
    public string? First_Name { get; set; }
    public string? Initials { get; set; }
    public string? Last_Name { get; set; }
    public string Name { get; set; }
    public string? Phone_Number { get; set; }
    public decimal Rate { get; set; }
    public string? Time_Zone { get; set; }
    public UserSubscriptionType Subscription_Type { get; set; }
    public long? Default_Activity_Description_Id { get; set; }
    public long? Account_Id { get; set; }
    public long? Avatar_Id { get; set; }
    public long? Job_Title_Id { get; set; }
    public override void From ( UserJson Item )
    {
        base.From ( Item );
        Account_Owner = Item.Account_Owner;
        Clio_Connect = Item.Clio_Connect;
        Court_Rules_Default_Attendee = Item.Court_Rules_Default_Attendee;
        // The calendar id arrives as a plain non-nullable value, whereas the account id below is
        // read from a nested object and may be null.
        Default_Calendar_Id = Item.Default_Calendar_Id;
        Email = Item.Email;
        Enabled = Item.Enabled;
        First_Name = Item.First_Name;
        Initials = Item.Initials;
        Last_Name = Item.Last_Name;
        Name = Item.Name;
        Phone_Number = Item.Phone_Number;
        Rate = Item.Rate;
        Time_Zone = Item.Time_Zone;
        Subscription_Type = Item.Subscription_Type;
        // Each of these four ids is null when its nested object is missing.
        Default_Activity_Description_Id = Item.Default_Activity_Description?.Id;
        Account_Id = Item.Account?.Id;
        Avatar_Id = Item.Avatar?.Id;
        Job_Title_Id = Item.Job_Title?.Id;
    }
}
