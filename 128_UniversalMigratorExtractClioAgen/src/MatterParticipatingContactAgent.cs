/*
 * Converts each relationship record into at most one matter-participant packet frame that links a
 * matter to a contact, using the relationship's description as the participant's role. When the
 * include switch is not enabled, an item yields nothing. Items come from the relationship
 * synchronizer's client cache whenever that client is set, and otherwise from the base agent's
 * source.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

internal class MatterParticipatingContactAgent :
    Agent<RelationshipJson, Include_Any>
{
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required RelationshipSynchronizer Relationships { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        RelationshipJson Input,
        QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
    {
        if (Include_MatterParticipatingContact.IsEnabled(false))
        {
            // The Ids are built by string interpolation, so a null Matter or Contact gives an
            // empty Id instead of throwing.
            Frame<MatterParticipatingEntityPacket> frame = new()
            {
                Original =
                {
                    Id = $"{Input.Id}",
                    Matter =
                    {
                        Id = $"{Input.Matter?.Id}"
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = $"{Input.Contact?.Id}",
                        Role = Input.Description ?? throw new NullReferenceException()
                    }
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            };

            yield return frame
                 .WithMeta(Input)
                .Create();
        }
        

        yield break;
    }

    protected override IAsyncEnumerable<RelationshipJson> GetItemsAsync(CancellationToken Token)
    {
        // The base enumerable is built first and is kept only when the synchronizer has no API
        // client.
        var ret = base.GetItemsAsync(Token);
        if (Relationships.ApiClient is { } Client)
        {
            ret = Client.Relationships.Cache.WhereEnumerableAsync();
        }
        return ret;
    }
}
