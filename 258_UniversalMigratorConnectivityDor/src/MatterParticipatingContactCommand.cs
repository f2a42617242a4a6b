/*
 * Command holding optional case, contact and role values, which GetNextContent adds to the base
 * content under camel-case keys, each checked against the MatterParticipatingContactJson field
 * set.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Dordelio;

public record MatterParticipatingContactCommand
    : JsonCommandBase
{
    public Optional<string> CaseId { get; init; }
    public Optional<string> ContactId { get; init; }
    public Optional<string> RoleOnCase { get; init; }

    /// <summary>
    /// The same field set is passed to every AddCustom call, so each key is matched against one
    /// list.
    /// </summary>
    protected override ExpandoObject GetNextContent()
    {
        ImmutableHashSet<string> fields = JsonFields.MatterParticipatingContactJson;
        return base.GetNextContent()
            .AddCustom(CaseId, fields, "caseId")
            .AddCustom(ContactId, fields, "contactId")
            .AddCustom(RoleOnCase, fields, "roleOnCase");
    }

    /// <summary>
    /// Each property starts as an empty Optional, so callers can set only some fields and leave the
    /// rest unset.
    /// </summary>
    public MatterParticipatingContactCommand()
        : base()
    {
        this.CaseId = new Optional<string>();
        this.ContactId = new Optional<string>();
        this.RoleOnCase = new Optional<string>();
    }
}
