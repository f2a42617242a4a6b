/*
 * Copies a bulk action JSON record into a flat storage row: the base class's From runs first, then
 * the status, the Requested and Performed counts, the time of the last action and the response URL
 * are copied as given.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
/// <summary>
/// Row for a bulk action with its status and progress counts.
/// </summary>
public class BulkActionStorage : StorageBase<long, BulkActionJson>
{
    public BulkActionStatus Status { get; set; }
    public long Requested { get; set; }
    public long Performed { get; set; }
    public DateTimeOffset? Last_Action_Performed_At { get; set; }
    public string? Response_Url { get; set; }
    public override void From ( BulkActionJson Item )
    {
        base.From ( Item );
        Status = Item.Status;
        Requested = Item.Requested;
        Performed = Item.Performed;
        Last_Action_Performed_At = Item.Last_Action_Performed_At;
        Response_Url = Item.Response_Url;
    }
}
