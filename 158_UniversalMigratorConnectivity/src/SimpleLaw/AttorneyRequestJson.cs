/*
 * Builds the request payload and debug text for an attorney record made of ten optional string
 * fields. GetNextContent takes the expando from the base type's GetNextContent, or a new one if
 * that returns null, and chains one AddProperty call per field in declaration order. ToString
 * wraps PrintMembers in record-style braces, and PrintMembers prints the base members before this
 * type's fields.
 */
using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw;

/// <summary>
/// Represents a request for the Attorney JSON data, inheriting from
/// <see cref="BaseRequestJson"/>.
/// </summary>
public partial record AttorneyRequestJson : BaseRequestJson
{
    // ───────────────────────────────────────────────
    // New Fields
    // ───────────────────────────────────────────────
    public Optional<string> FirstName { get; init; }
    public Optional<string> MiddleName { get; init; }
    public Optional<string> LastName { get; init; }
    public Optional<string> Email { get; init; }
    public Optional<string> TimeZone { get; init; }
    public Optional<string> Mobile { get; init; }
    public Optional<string> BuCode { get; init; }
    public Optional<string> BuName { get; init; }
    public Optional<string> OrgCode { get; init; }
    public Optional<string> OrgName { get; init; }

    /// <summary>
    /// The base members are added first, so their keys come before these. Unlike the base
    /// timestamps, none of these fields passes a converter or force.
    /// </summary>
    protected override ExpandoObject GetNextContent() =>
        (base.GetNextContent() ?? new ExpandoObject())
            .AddProperty(FirstName, nameof(FirstName))
            .AddProperty(MiddleName, nameof(MiddleName))
            .AddProperty(LastName, nameof(LastName))
            .AddProperty(Email, nameof(Email))
            .AddProperty(TimeZone, nameof(TimeZone))
            .AddProperty(Mobile, nameof(Mobile))
            .AddProperty(BuCode, nameof(BuCode))
            .AddProperty(BuName, nameof(BuName))
            .AddProperty(OrgCode, nameof(OrgCode))
            .AddProperty(OrgName, nameof(OrgName));

    // ───────────────────────────────────────────────
    // Utility Methods
    // ───────────────────────────────────────────────
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append("AttorneyRequestJson { ");
        // PrintMembers here always returns true, so a space always comes before the closing brace,
        // as in "AttorneyRequestJson { ... }".
        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');
        return sb.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma is added only when the base says it printed members, so FirstName never
        // follows a stray separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append($"{nameof(FirstName)} = "); builder.Append(FirstName);
        builder.Append($", {nameof(MiddleName)} = "); builder.Append(MiddleName);
        builder.Append($", {nameof(LastName)} = "); builder.Append(LastName);
        builder.Append($", {nameof(Email)} = "); builder.Append(Email);
        builder.Append($", {nameof(TimeZone)} = "); builder.Append(TimeZone);
        builder.Append($", {nameof(Mobile)} = "); builder.Append(Mobile);
        builder.Append($", {nameof(BuCode)} = "); builder.Append(BuCode);
        builder.Append($", {nameof(BuName)} = "); builder.Append(BuName);
        builder.Append($", {nameof(OrgCode)} = "); builder.Append(OrgCode);
        builder.Append($", {nameof(OrgName)} = "); builder.Append(OrgName);

        // Returning true tells ToString or a derived PrintMembers that members were written and a
        // separator is needed.
        return true;
    }
}
