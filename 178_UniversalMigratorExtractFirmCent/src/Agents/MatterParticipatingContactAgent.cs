/*
 * Turns each matter from the cached matter list into one matter-participant frame for every
 * contact relationship the API returns for that matter. GetItemsAsync supplies the matters, and
 * ConvertItemAsync fetches and maps each matter's relationships.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral.Matters.List;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class MatterParticipatingContactAgent : Agent<MatterJson, Include_MatterParticipatingContact>
{
    public required MatterListApiCache Cache { protected get; init; }

    /// <summary>
    /// A null matter Id throws, while a blank Id or a missing default client yields no frames.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterJson Input, QueryExtractorInputContext InputContext)
    {
        var MatterId = Input.Id ?? throw new DataException();

        if (ApiClients.DefaultClient is { } ApiClient && MatterId.IsNotBlank())
        {
            var ContactRelationships = await ApiClient.ListContactRelationshipsAsync(MatterId).DefaultAwait();

            foreach (var ContactRelationship in ContactRelationships)
            {
                // A null ContactId or Description throws partway through, after frames for earlier
                // relationships have already been yielded. The Id is derived from matter, contact
                // and description together, and Source keeps the serialized relationship.
                yield return new Frame<MatterParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(MatterId, ContactRelationship.ContactId, ContactRelationship.Description),
                        Matter = { Id = MatterId },
                        Participant =
                        {
                            Type = MigrationDbContextTables.ContactPacket,
                            Id = ContactRelationship.ContactId ?? throw new DataException(),
                            Role = ContactRelationship.Description ?? throw new DataException()
                        },
                    },
                    Source =
                    {
                        Content = Serialize(ContactRelationship)
                    }
                }.Create();
            }
        }
    }

    protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
