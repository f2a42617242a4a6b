/*
 * Maps a practice-area JSON item into a storage row. The base fields are copied first, then the
 * category, name and code are copied unchanged.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
public class PracticeAreaStorage : StorageBase<long, PracticeAreaJson>
{
    public PracticeAreaCategory? Category { get; set; }
    public string? Name { get; set; }
    public string? Code { get; set; }
    public override void From ( PracticeAreaJson Item )
    {
        base.From ( Item );
        Category = Item.Category;
        Name = Item.Name;
        Code = Item.Code;
    }
}
