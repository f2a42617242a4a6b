/*
 * Describes a contact's link to another contact through a relationship, role and company flag, all
 * settable after construction.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public record ContactRelatedContactJson : LongJsonBase
{
    public long ContactId { get; set; }
    public long RelationshipId { get; set; }
    public string RelationshipName { get; set; }
    public string Role { get; set; }
    public long Position { get; set; }
    public bool IsCompany { get; set; }
    public string ExternalId { get; set; }

    /// <summary>
    /// Builds on the base display: Role as Type, RelationshipName as Data, RelationshipId as
    /// Postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Role).Data.Add(RelationshipName)
            .Postfix.Add(RelationshipId);
}
