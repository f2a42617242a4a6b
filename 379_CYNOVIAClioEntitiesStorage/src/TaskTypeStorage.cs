/*
 * Maps a task-type JSON item into storage, copying its name and optional deletion timestamp
 * unchanged.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
public class TaskTypeStorage : StorageBase<long, TaskTypeJson>
{
    public string? Name { get; set; }
    public DateTimeOffset? Deleted_At { get; set; }
    public override void From ( TaskTypeJson Item )
    {
        base.From ( Item );
        Name = Item.Name;
        Deleted_At = Item.Deleted_At;
    }
}
