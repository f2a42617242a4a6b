using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
/// <summary>
/// Row for a bill theme; its configuration stays in the JSON.
/// </summary>
public class BillThemeStorage : StorageBase<long, BillThemeJson>
{
    public string? Name { get; set; }
    public bool Default { get; set; }
    public long Account_Id { get; set; }
    public override void From ( BillThemeJson Item )
    {
        base.From ( Item );
        Name = Item.Name;
        Default = Item.Default;
        Account_Id = Item.Account_Id;
    }
}
