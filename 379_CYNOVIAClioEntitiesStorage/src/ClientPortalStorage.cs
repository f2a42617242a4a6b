using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
/// <summary>
/// Row for a client portal; its matter is kept as an id and the participants stay in the JSON.
/// </summary>
public class ClientPortalStorage : StorageBase<long, ClientPortalJson>, IMatter_Id
{
    public long? Matter_Id { get; set; }
    public override void From ( ClientPortalJson Item )
    {
        base.From ( Item );
        Matter_Id = Item.Matter?.Id;
    }
}
