/*
 * Turns cached task-to-contact association records into links from a task entry to a person.
 * GetItemsAsync streams the injected cache, and ConvertItemAsync turns each association into at
 * most one frame, only while the contact-link include is enabled.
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

internal class TaskEntryRelatedPersonAgent : Agent<AssociationValueJson, Include_Any>
{
    public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }
    public required TaskEntryPersonAssociationValueCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(AssociationValueJson Input,
        QueryExtractorInputContext InputContext)
    {
        var NoteId = GetTaskEntryId(Input.FromObjectId);
        var PersonId = GetPersonId(Input.ToObjectId);
        // The row id combines the task entry id, the person id and the association definition id,
        // so a pair with several definitions gets several ids; a missing definition adds a null.
        var Id = Frame.AggregateId(new[] {NoteId, PersonId, Input.AssociationDefinition?.Id});

        if (Include_TaskEntryRelatedContact.IsEnabled())
        {
            var Output = new Frame<TaskEntryRelatedEntityPacket>
            {
                Original =
                {
                    Id = Id,
                    TaskEntry =
                    {
                        Id = NoteId
                    },
                    RelatedTo = PolymorphicIds.FromContact(PersonId)
                }
            };

            // A frame that CreateIfValid does not turn into a result is dropped.
            if (Output.CreateIfValid() is { } Result)
                yield return Result;
        }
    }

    protected override IAsyncEnumerable<AssociationValueJson> GetItemsAsync(CancellationToken Token) => Cache;
}
