/*
 * Holds one contact's part in a matter, stamped with MatterId by the endpoint. Its debugger
 * display shows Id, RoleInMatter as the type, ContactId as data, Star as the favorite status and
 * Note as a trailing part.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>
/// Represents a contact participating in a matter.
/// </summary>
public record MatterParticipatingContactJson : JsonRecord
{
    public long Id { get; init; }
    public long MatterId { get; init; }
    public string? ContactId { get; init; }
    public string? RoleInMatter { get; init; }
    public bool IsBillingContact { get; init; }
    public string? Note { get; init; }
    public bool Star { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Id)
            .Type.Add(RoleInMatter)
            .Data.Add(ContactId)
            .Status.IsFavorite(Star)
            .Postfix.Add(Note);
    }
}
