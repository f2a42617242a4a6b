/*
 * Pulls matter notes out of the source system and converts them. For each matter id held in the
 * matter cache, it requests that matter's notes from the default API client, several at a time,
 * and flattens the results into single notes. Each note becomes one note frame whose parent is its
 * matter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral.Matters.Note;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Writers;
using UniversalMigrator.Extract.FirmCentral.Legacy;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class MatterNoteAgent : Agent<NoteJson, Include_MatterNote>
{
    /// <summary>
    /// Must be set at creation; its matter ids decide which matters are asked for notes.
    /// </summary>
    public required MatterListApiCache Matters { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        NoteJson Input,
        QueryExtractorInputContext InputContext
    )
    {
        // The parent id is tagged with the matter packet table. The raw note is serialized into
        // Source.
        var Frame = new Frame<NotePacket>
        {
            Original =
            {
                Id = Input.AnnotationSid.SafeFirmCentralId(),
                Description = TextMember.FromText(Input.NoteText),
                Parent = PolymorphicIds.From(Input.MatterId.SafeFirmCentralId(), MigrationDbContextTables.MatterPacket),
                Created =
                {
                    At = Input.CreatedDate,
                    By = PolymorphicIds.FromUser(Input.CreatedBy?.PrismGuid),
                },
                Updated =
                {
                    At = Input.ModifiedDate,
                    By = PolymorphicIds.FromUser(Input.ModifiedBy?.PrismGuid),
                },
            },
            Source = { Content = Serialize(Input) },
        }.Create();
        yield return Frame;
    }

    protected override async IAsyncEnumerable<NoteJson> GetItemsAsync(CancellationToken Token)
    {
        var Client = ApiClients.DefaultClient;
        // With no default client the agent yields no notes and raises no error.
        if (Client is null)
        {
            yield break;
        }

        // The number of requests in flight is capped by AgentConcurrency.WebRequests.
        await foreach (
            var Note in Matters.ById.Keys
                .ToAsyncEnumerable()
                .ConvertAsync(
                    x => Client.NotesByMatterAsync(x, default),
                    () => AgentConcurrency.WebRequests
                )
                .Select(x => x.Notes)
                .SelectMany()
                .DefaultAwait()
        )
        {
            yield return Note;
        }
    }
}
