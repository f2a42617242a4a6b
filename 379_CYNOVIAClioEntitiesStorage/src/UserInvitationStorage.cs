/*
 * Copies a user invitation JSON item into storage field by field: account id, optional UID, user
 * type, email and message, with nothing flattened.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
public class UserInvitationStorage : StorageBase<long, UserInvitationJson>
{
    public long Account_Id { get; set; }
    public long? UID { get; set; }
    public UserSubscriptionType User_Type { get; set; }
    public string? Email { get; set; }
    public string? Message { get; set; }
    public override void From ( UserInvitationJson Item )
    {
        base.From ( Item );
        Account_Id = Item.Account_Id;
        UID = Item.UID;
        User_Type = Item.User_Type;
        Email = Item.Email;
        Message = Item.Message;
    }
}
