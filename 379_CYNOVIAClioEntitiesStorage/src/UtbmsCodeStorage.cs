/*
 * Maps a UtbmsCodeJson item into storage. The name, code, description and type are copied
 * directly, and the set id is taken as a plain value rather than from a nested object.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
public class UtbmsCodeStorage : StorageBase<long, UtbmsCodeJson>
{
    public string? Name { get; set; }
    public string? Code { get; set; }
    public string? Description { get; set; }
    public UtbmsCodeType Type { get; set; }
    public long? Utbms_Set_Id { get; set; }
    public override void From ( UtbmsCodeJson Item )
    {
        base.From ( Item );
        Name = Item.Name;
        Code = Item.Code;
        Description = Item.Description;
        Type = Item.Type;
        Utbms_Set_Id = Item.Utbms_Set_Id;
    }
}
