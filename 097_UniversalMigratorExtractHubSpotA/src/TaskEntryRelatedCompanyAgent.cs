/*
 * Turns task-to-company association records from the cache into task entry related-entity packets.
 * Each record's from side becomes a task entry id and its to side a company id. A packet is
 * emitted only while the Include_TaskEntryRelatedContact flag is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Common.HubSpot.Caching;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.HubSpot.Agents;

/// <summary>
/// Specifies an agent used for extracting data from <see cref="TaskEntryCompanyAssociationValueCache"/>
/// and converting to packets.
/// </summary>
internal class TaskEntryRelatedCompanyAgent : Agent<AssociationValueJson, Include_Any>
{
    public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }

    public required TaskEntryCompanyAssociationValueCache Cache { protected get; init; }

    /// <inheritdoc />
    protected override async IAsyncEnumerable<object> ConvertItemAsync(AssociationValueJson Input,
        QueryExtractorInputContext InputContext)
    {
        string TaskEntryId = GetTaskEntryId(Input.FromObjectId);
        string CompanyId = GetCompanyId(Input.ToObjectId);
        // The packet id combines both ids with the association definition id, so two association
        // types between the same task and company get distinct ids; when there is no definition,
        // null is passed as the third part.
        string TaskEntryRelatedCompanyAssociationId = Frame.AggregateId(TaskEntryId,
            CompanyId,
            Input.AssociationDefinition?.Id);

        // Task entry related companies
        if (FlagOptions.IsEnabled(Include_TaskEntryRelatedContact))
            yield return new Frame<TaskEntryRelatedEntityPacket>
            {
                Original =
                {
                    Id = TaskEntryRelatedCompanyAssociationId,
                    TaskEntry =
                    {
                        Id = TaskEntryId
                    },
                    RelatedTo = PolymorphicIds.FromContact(CompanyId)
                }
            }.CreateIfValid();
    }

    /// <summary>
    /// The cache object itself serves as the stream of association records.
    /// </summary>
    protected override IAsyncEnumerable<AssociationValueJson> GetItemsAsync(CancellationToken Token) => Cache;
}
