/*
 * Maps a user-role JSON item into storage, keeping only its name beyond the base fields.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
public class UserRoleStorage : StorageBase<long, UserRoleJson>
{
    public string? Name { get; set; }
    public override void From ( UserRoleJson Item )
    {
        base.From ( Item );
        Name = Item.Name;
    }
}
