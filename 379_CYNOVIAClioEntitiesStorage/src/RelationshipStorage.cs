/*
 * Flattens a relationship JSON item into storage, keeping its description and replacing the nested
 * matter and contact objects with their ids.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
public class RelationshipStorage : StorageBase<long, RelationshipJson>
{
    public string? Description { get; set; }
    public long? Matter_Id { get; set; }
    public long? Contact_Id { get; set; }
    public override void From ( RelationshipJson Item )
    {
        base.From ( Item );
        Description = Item.Description;
        Matter_Id = Item.Matter?.Id;
        Contact_Id = Item.Contact?.Id;
    }
}
