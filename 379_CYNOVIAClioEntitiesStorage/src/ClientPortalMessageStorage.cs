/*
 * Copies a client portal message from its JSON form onto a storage row. From lets the base class
 * take its share of the item first, then copies the action, body, portal and resource links, and
 * deletion time onto this row's own columns.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
/// <summary>
/// Row for a client portal message; the sender stays in the JSON.
/// </summary>
public class ClientPortalMessageStorage : StorageBase<long, ClientPortalMessageJson>
{
    public string? Action { get; set; }
    public string? Body { get; set; }
    public long? Client_Portal_Id { get; set; }
    public long? Resource_Id { get; set; }
    public string? Resource_Type { get; set; }
    public DateTimeOffset? Deleted_At { get; set; }
    public override void From ( ClientPortalMessageJson Item )
    {
        // The base call runs before the column copies, so the row's shared part is filled from the
        // same item first.
        base.From ( Item );
        Action = Item.Action;
        Body = Item.Body;
        Client_Portal_Id = Item.Client_Portal_Id;
        Resource_Id = Item.Resource_Id;
        Resource_Type = Item.Resource_Type;
        Deleted_At = Item.Deleted_At;
    }
}
