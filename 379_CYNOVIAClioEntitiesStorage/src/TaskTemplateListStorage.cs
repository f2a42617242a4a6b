/*
 * Maps a task-template-list JSON item into storage, keeping its name and description and reducing
 * the nested practice area and creator to ids, which are null when absent.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
public class TaskTemplateListStorage : StorageBase<long, TaskTemplateListJson>
{
    public string? Name { get; set; }
    public string? Description { get; set; }
    public long? Practice_Area_Id { get; set; }
    public long? Creator_Id { get; set; }
    public override void From ( TaskTemplateListJson Item )
    {
        base.From ( Item );
        Name = Item.Name;
        Description = Item.Description;
        Practice_Area_Id = Item.Practice_Area?.Id;
        Creator_Id = Item.Creator?.Id;
    }
}
