/*
 * Turns cached task-to-deal association records into links from a task entry to a matter.
 * GetItemsAsync streams the injected cache, and ConvertItemAsync turns each association into at
 * most one frame, only while the matter-link include is enabled.
 */
namespace UniversalMigrator.Extract.HubSpot.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.HubSpot.Caching;
using Common.HubSpot.Agents;
using Connectivity.HubSpot;
using HubSpot;
using UniversalMigrator.Storage;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Common.HubSpot.Models;
using UniversalMigrator.Connectivity.HubSpot.Rest;

internal class TaskEntryRelatedDealAgent : Agent<AssociationValueJson, Include_Any>
{
    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
    public required TaskEntryDealAssociationValueCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(AssociationValueJson Input,
        QueryExtractorInputContext InputContext)
    {
        var NoteId = GetTaskEntryId(Input.FromObjectId);
        var DealId = GetDealId(Input.ToObjectId);
        // The row id combines the task entry id, the deal id and the association definition id, so
        // one pair under two definitions yields two ids; the definition id may be null.
        var Id = Frame.AggregateId(new[] {NoteId, DealId, Input.AssociationDefinition?.Id});

        if (Include_TaskEntryRelatedMatter.IsEnabled())
        {
            // The deal id is tagged with the matter table, so each deal is linked as a matter.
            var Output = new Frame<TaskEntryRelatedEntityPacket>
            {
                Original =
                {
                    Id = Id,
                    TaskEntry =
                    {
                        Id = NoteId
                    },
                    RelatedTo = PolymorphicIds.From(DealId, MigrationDbContextTables.MatterPacket)
                }
            };

            // Only a non-null result from CreateIfValid is yielded.
            if (Output.CreateIfValid() is { } Result)
                yield return Result;
        }
    }

    protected override IAsyncEnumerable<AssociationValueJson> GetItemsAsync(CancellationToken Token) => Cache;
}
