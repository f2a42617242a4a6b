/*
 * Maps a task-template JSON item into storage. The name, description, priority and private flag
 * are copied directly, and the nested template list and creator are reduced to ids.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
public class TaskTemplateStorage : StorageBase<long, TaskTemplateJson>
{
    public string? Name { get; set; }
    public string? Description { get; set; }
    public TaskJsonPriority Priority { get; set; }
    public bool Private { get; set; }
    public long? Task_Template_List_Id { get; set; }
    public long? Template_Creator_Id { get; set; }
    public override void From ( TaskTemplateJson Item )
    {
        base.From ( Item );
        Name = Item.Name;
        Description = Item.Description;
        Priority = Item.Priority;
        Private = Item.Private;
        // Either id is null when its nested object is missing.
        Task_Template_List_Id = Item.Task_Template_List?.Id;
        Template_Creator_Id = Item.Template_Creator?.Id;
    }
}
