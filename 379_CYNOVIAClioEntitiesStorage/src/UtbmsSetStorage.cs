/*
 * Maps a UtbmsSetJson item into storage, keeping its name and enabled flag beyond the base fields.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
public class UtbmsSetStorage : StorageBase<long, UtbmsSetJson>
{
    public string? Name { get; set; }
    public bool Enabled { get; set; }
    public override void From ( UtbmsSetJson Item )
    {
        base.From ( Item );
        Name = Item.Name;
        Enabled = Item.Enabled;
    }
}
