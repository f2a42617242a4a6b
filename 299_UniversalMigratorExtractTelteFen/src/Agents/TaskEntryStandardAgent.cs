/*
 * Converts each legacy standard task row into up to four migration frames, one for each enabled
 * include switch: the task itself, its assigned user, its related matter and its category
 * membership. Each frame is keyed by the row's Id as text, so the link frames point back to the
 * task frame built from the same row. Frames are yielded lazily in this fixed order, and a
 * disabled switch only drops its own frame.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.TelteFen.Agents;

using Legacy;
using Storage;

internal class TaskEntryStandardAgent : Agent<TaskEntryStandard, Include_Any>
{
    public required Include_TaskEntry                   Include_TaskEntry                   { protected get; init; }
    public required Include_TaskEntryAssignedToUser     Include_TaskEntryAssignedToUser     { protected get; init; }
    public required Include_TaskEntryRelatedMatter      Include_TaskEntryRelatedMatter      { protected get; init; }
    public required Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryStandard Input, QueryExtractorInputContext InputContext)
    {
        if (Include_TaskEntry.IsEnabled())
        {
            // Stage comes only from IsCompleted, and Priority is Normal for every row. Completion
            // names the assignee as the completer and the assigner as the party acted for, even on
            // open tasks, and both dates are shifted into the target time zone.
            yield return new Frame<TaskEntryPacket> { Original = {
                Id                     = $"{Input.Id}",
                Stage                  = Input.IsCompleted ? Storage.TaskEntryPacketStage.Completed : Storage.TaskEntryPacketStage.Open,
                Description = { Html   = Input.DescriptionHTML, },
                Due         = { At     = Input.Due_At.WithTimeZone(TargetTimeZone.Value) },
                Priority               = TaskEntryPacketPriority.Normal,
                Completed = { At       = Input.Completed_At.WithTimeZone(TargetTimeZone.Value),
                              By       = PolymorphicIds.From($"{Input.Assigned_To_Id}", MigrationDbContextTables.UserPacket),
                              OnBehalfOf = PolymorphicIds.From($"{Input.Assigned_By_Id}", MigrationDbContextTables.UserPacket),
                },
            }}.WithMeta(Input, TargetTimeZone).Create(); }

        if (Include_TaskEntryAssignedToUser.IsEnabled())
        {
            var Id = $"{Input.Id}";

            // The assignment link reuses the task Id as its own Id and points to the user in
            // Assigned_To_Id; unlike the task frame it is finished with CreateIfValid.
            yield return new Frame<TaskEntryAssignedToEntityPacket>
            {
                Original = {
                    Id         = $"{Id}",
                    TaskEntry  = { Id   = Id, },
                    AssignedTo = PolymorphicIds.From($"{Input.Assigned_To_Id}", MigrationDbContextTables.UserPacket),
                }
            }.WithMeta(Input, TargetTimeZone).CreateIfValid();
        }

        if (Include_TaskEntryRelatedMatter.IsEnabled())
        {
            var Id = $"{Input.Id}";
            // The matter id is turned into text so it can be paired with the matter table in a
            // polymorphic reference.
            var Name = $"{Input.MatterId}";
            var Type = MigrationDbContextTables.MatterPacket;

            yield return new Frame<TaskEntryRelatedEntityPacket>()
            {
                Original = {
                    Id         = $"{Id}",
                    TaskEntry  = { Id   = Id,   },
                    RelatedTo  = PolymorphicIds.From(Name, Type),
                }
            }.WithMeta(Input, TargetTimeZone).CreateIfValid();
        } 
        
        if (Include_TaskEntryCategoryParticipatingTaskEntry.IsEnabled())
        {
            var Id = $"{Input.Id}";

            // The task joins its category as a participant typed as a task entry, with CategoryId
            // as text for the category key.
            yield return new Frame<TaskEntryCategoryParticipatingEntityPacket>()
            {
                Original = {
                    Id                  = $"{Id}",
                    TaskEntryCategory   = { Id   = $"{Input.CategoryId}", },
                    Participant         = { Type = MigrationDbContextTables.TaskEntryPacket, Id = Id}
                }
            }.WithMeta(Input, TargetTimeZone).CreateIfValid();
        }
    }
}
