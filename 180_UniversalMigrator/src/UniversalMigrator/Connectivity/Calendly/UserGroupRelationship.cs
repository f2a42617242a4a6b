/*
 * Wraps one group membership, held in Member, as a display record.
 */
namespace UniversalMigrator.Connectivity.Calendly;


public record UserGroupRelationship() : DisplayRecord
{
    public UserJsonMember Member { get; init; }
}
