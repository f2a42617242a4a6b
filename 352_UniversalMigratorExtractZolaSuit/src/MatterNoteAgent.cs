/*
 * Extracts notes for each matter summary in the cache using the default API client, starting at
 * the matter's root and then following each folder it reports. Each note becomes a note packet,
 * with creator and editor names replaced by user ids where a matching user exists. Frames that
 * fail validation are dropped.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.ZolaSuite.Agents;

namespace UniversalMigrator.Extract.ZolaSuite.Agents
{
    using Claim = UniversalMigrator.Storage.NotePacket;

    internal class MatterNoteAgent : Agent<MatterSummaryJson, Include_MatterNote>
    {
        public required MatterSummaryApiCache Cache { protected get; init; }
        /// <summary>
        /// Looked up by the full names on each note to turn the creator and editor into user ids.
        /// </summary>
        public required UserDetailApiCache_ByFullName Users { protected get; init; }

        /// <inheritdoc />
        protected override IAsyncEnumerable<object> ConvertItemAsync(MatterSummaryJson Input, AgentContext InputContext)
        {
            // Begins with no folder id, meaning the matter's root; subfolders are reached through
            // the recursion in ConvertItemsAsync.
            return ConvertItemsAsync(Input.MatterId);
        }

        protected async IAsyncEnumerable<object> ConvertItemsAsync(long MatterId, long? FolderId = null)
        {
            var client = ApiClients.DefaultClient;
            // With no default client, this matter yields nothing.
            if (client is not null)
            {
                var items = await client.MatterNotes.ListAsync(MatterId, FolderId).ToListAsync();
                foreach (var input in items)
                {
                    var record_id = $"{input.MatterNoteId}";
                    var createdBy = input.CreatedByName ?? string.Empty;
                    var updatedBy = input.LastEditedByName ?? string.Empty;
                    // Only the first user matching a name is used. If none matches, the raw name
                    // (or an empty string) is passed to FromUser instead; a name belonging to user
                    // 42 becomes "42".
                    var createdByUser = Users.ByIds[createdBy].FirstOrDefault();
                    if(createdByUser is not null)createdBy = $"{createdByUser.UserId}";
                    var updatedByUser = Users.ByIds[updatedBy].FirstOrDefault();
                    if(updatedByUser is not null)updatedBy = $"{updatedByUser.UserId}";

                    var output = new Frame<Claim>();
                    output.Original.Id = Frame.AggregateId(MigrationDbContextTables.NotePacket, record_id);
                    output.Original.Subject = input.MatterNoteSubject ?? string.Empty;
                    output.Original.Description = TextMember.FromText(input.MatterNoteDescription);
                    output.Original.Date = input.MatterNoteDate;
                    output.Original.Parent = PolymorphicIds.From($"{MatterId}", MigrationDbContextTables.MatterPacket);
                    output.Original.Created.By = PolymorphicIds.FromUser(createdBy);
                    output.Original.Updated.At = input.LastEditedDate;
                    output.Original.Updated.By = PolymorphicIds.FromUser(updatedBy);
                    output.Source.Content = Serialize(input);
                    output.Source.View_Url = GetViewUrl(input);

                    // A frame that fails validation comes back null and is skipped without error.
                    var final = output.CreateIfValid();
                    if (final is not null) yield return final;
                }

                // Folders are listed after this level's notes, so output is depth-first: a
                // folder's notes, then each subfolder in turn. A null folder list counts as empty.
                var folders = await client.MatterNotes.ListFoldersAsync(MatterId, FolderId);
                foreach (var folder in folders.EmptyIfNull())
                    await foreach (var item in ConvertItemsAsync(MatterId, folder.FolderId))
                        yield return item;
            }
        }

        /// <inheritdoc />
        protected override IAsyncEnumerable<MatterSummaryJson> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
