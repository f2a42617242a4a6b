/*
 * Emits one MatterParticipatingEntityPacket per cached Relationship when its include flag is
 * enabled, linking a contact to a matter under a role taken from the relationship type cache.
 * GetItemsAsync supplies the relationships and ConvertItemAsync converts each one.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Abacus.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.Abacus.Agents;
internal class MatterParticipatingContactAgent : Agent<Relationship, Include_Any>
{
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    
    public required RelationshipCache Cache { protected get; init; }
    
    public required RelationshipTypeCache RelationshipTypes { protected get; init; }
    
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Relationship Input, QueryExtractorInputContext InputContext)
    {
        // Combining all four fields keeps frame ids distinct when one contact holds several
        // relationship types on the same matter.
        string aggregateId = Frame.AggregateId(Input.SafeId, Input.MatterId, Input.ContactId, Input.RelationshipTypeId);
        if (Include_MatterParticipatingContact.IsEnabled())
        {
            // The role defaults to the raw type id and is replaced by the type's Subject only when
            // that id is found in the cache.
            string relationship_type = Input.RelationshipTypeId;
            if (RelationshipTypes.ById.TryGetValue(relationship_type, out var codeInfo))
            {
                relationship_type = codeInfo.Subject;
            }
            
            // The matter reference is built with Frame.AggregateId from the matter id alone, in
            // the same way MatterAgent builds its matter ids.
            yield return new Frame<MatterParticipatingEntityPacket>
            {
                Original =
                {
                    Id = aggregateId,
                    Matter = { Id = Frame.AggregateId(Input.MatterId) },
                    Participant =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = Input.ContactId,
                        Role = relationship_type,
                    },
                },
            }.Create();
        }
    }
    
    protected override IAsyncEnumerable<Relationship> GetItemsAsync(CancellationToken Token)
        => Cache;
}
