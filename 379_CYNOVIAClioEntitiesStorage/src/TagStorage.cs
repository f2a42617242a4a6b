/*
 * Maps a tag JSON item, keyed by string rather than long, to storage with its name and color.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
public class TagStorage : StorageBase<string, TagJson>
{
    public string? Name { get; set; }
    public string? Color { get; set; }
    public override void From ( TagJson Item )
    {
        base.From ( Item );
        Name = Item.Name;
        Color = Item.Color;
    }
}
