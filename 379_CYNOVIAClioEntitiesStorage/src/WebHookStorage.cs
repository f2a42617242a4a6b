/*
 * Copies a webhook JSON item into storage. The URL, fields text, shared secret, expiry, model and
 * status are taken as they are, and the nested user is reduced to its id.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
public class WebHookStorage : StorageBase<long, WebHookJson>
{
    public string Url { get; set; }
    public string? Fields { get; set; }
    public string? Shared_Secret { get; set; }
    public DateTimeOffset? Expires_At { get; set; }
    public WebHookModel Model { get; set; }
    public WebHookStatus Status { get; set; }
    public long? User_Id { get; set; }
    public override void From ( WebHookJson Item )
    {
        base.From ( Item );
        Url = Item.Url;
        Fields = Item.Fields;
        Shared_Secret = Item.Shared_Secret;
        Expires_At = Item.Expires_At;
        Model = Item.Model;
        Status = Item.Status;
        // This is null when the item carries no user.
        User_Id = Item.User?.Id;
    }
}
