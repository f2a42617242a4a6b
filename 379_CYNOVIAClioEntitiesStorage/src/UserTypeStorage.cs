/*
 * Maps a user-type JSON item into storage, keeping only its name beyond the base fields.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
public class UserTypeStorage : StorageBase<long, UserTypeJson>
{
    public string? Name { get; set; }
    public override void From ( UserTypeJson Item )
    {
        base.From ( Item );
        Name = Item.Name;
    }
}
