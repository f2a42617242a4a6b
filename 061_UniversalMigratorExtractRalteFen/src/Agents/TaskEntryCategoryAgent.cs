/*
 * Emits one task-category packet for each cached lookup code whose category is a task-entry
 * context or a task-entry tag. Each packet carries the code's Id and subject, the updater resolved
 * by user name through the user cache, and the serialized source code.
 */
using UniversalMigrator.Extract.RalteFen.Legacy;
using SharpMigrator = UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.RalteFen.Agents;
internal class TaskEntryCategoryAgent : Agent<LookUpCode, Include_Any> {
    public required Include_TaskEntryCategory Include_TaskEntryCategory { protected get; init; }
    public required LookUpCodeCache_ByLookUpCodeCategory Categories { protected get; init; }
    public required UserCache_ByUserName Users { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(LookUpCode Input, QueryExtractorInputContext InputContext) {
        var Id = GetLookUpCodeId(Input.Id);
        if (FlagOptions.IsEnabled(Include_TaskEntryCategory)) {
            var earlyOutput = new SharpMigrator.Frame<SharpMigrator.TaskEntryCategoryPacket>() {
                Original = {
                        Id = Id,
                        Subject = Input.Subject,
                        Updated = { By = SharpMigrator.PolymorphicIds.FromUser(GetUserId_ByUserName(Users, Input.UpdatedBy_Username)) }
                    }
            };
            earlyOutput.Source.Content = SerializeToString(Input);
            yield return earlyOutput.WithMeta(Input, TargetTimeZone).Create();
        }
    }
    /// <summary>
    /// Reads items from the category cache, not from a query, and keeps both context and tag codes,
    /// so both kinds become task categories.
    /// </summary>
    protected override IAsyncEnumerable<LookUpCode> GetItemsAsync(CancellationToken Token)
        => ((IAsyncEnumerable<LookUpCode>)Categories).Where(x => x.LookUpCodeCategory is LookUpCodeCategory.TaskEntryContext or LookUpCodeCategory.TaskEntryTag);
}
