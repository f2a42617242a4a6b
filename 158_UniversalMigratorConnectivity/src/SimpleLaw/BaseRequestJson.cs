using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw;

/// <summary>
/// Extends <see cref="RequestJson"/> and adds standard REST/auditing fields:
/// <list type="bullet">
///   <item><description><c>LegacyId</c> (string): Primary key in the source system.</description></item>
///   <item><description><c>Status</c> (<see cref="ActiveStatus"/>): row-level status.</description></item>
///   <item><description><c>Created_By_Id</c>, <c>Updated_By_Id</c>: LegacyId of the acting user.</description></item>
/// </list>
///
/// Overview
/// --------
/// Extends <see cref="RequestJson"/> with fields that every "auditing"
/// entity in the SysaVel receiving API carries: row-level status,
/// legacy id, and the created / updated timestamps + the user who
/// performed those mutations. Every concrete request type (matters,
/// clients, tasks, notes, etc.) inherits from this base.
///
/// Workflow
/// --------
/// Concrete request types declare their domain-specific Optional<T>
/// properties and implement GetNextContent() by chaining the merged
/// parent ExpandoObject with their own AddProperty calls.
/// </summary>
public partial record BaseRequestJson : RequestJson
{
    // ───────────────────────────────────────────────
    // Common Fields
    // ───────────────────────────────────────────────
    public Optional<ActiveStatus> Status { get; init; }
    /// <summary>
    /// Source-system primary key; it appears in the payload only when set.
    /// </summary>
    public Optional<string> LegacyId { get; init; }
    public Optional<DateTimeOffset?> Created_At { get; init; }
    public Optional<DateTimeOffset?> Updated_At { get; init; }
    public Optional<string> Created_By_Id { get; init; }
    public Optional<string> Updated_By_Id { get; init; }

    /// <summary>
    /// Adds the row-level fields every auditing entity carries — status,
    /// legacy id, timestamps, and the actor's legacy id. The created /
    /// updated timestamps go through <see cref="UtcDateTimeConverter"/>.
    /// </summary>
    protected override ExpandoObject GetNextContent() =>
        new ExpandoObject()
            .AddProperty(
                Status,
                nameof(Status),
                EnumConverter<ActiveStatus>.Convert,
                force: true)
            .AddProperty(
                LegacyId,
                nameof(LegacyId))
            .AddProperty(
                Created_At,
                nameof(Created_At),
                UtcDateTimeConverter,
                force: true)
            .AddProperty(
                Updated_At,
                nameof(Updated_At),
                UtcDateTimeConverter,
                force: true)
            .AddProperty(
                Created_By_Id,
                nameof(Created_By_Id))
            .AddProperty(
                Updated_By_Id,
                nameof(Updated_By_Id));

    // ───────────────────────────────────────────────
    // Utility Methods
    // ───────────────────────────────────────────────
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append("BaseRequestJson { ");
        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');
        return sb.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // RequestJson decides whether it wrote anything; the comma is added only in that case, so
        // the audit members never start with a leading separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append($"{nameof(Status)} = "); builder.Append(Status);
        builder.Append($", {nameof(LegacyId)} = "); builder.Append(LegacyId);
        builder.Append($", {nameof(Created_At)} = "); builder.Append(Created_At);
        builder.Append($", {nameof(Updated_At)} = "); builder.Append(Updated_At);
        builder.Append($", {nameof(Created_By_Id)} = "); builder.Append(Created_By_Id);
        builder.Append($", {nameof(Updated_By_Id)} = "); builder.Append(Updated_By_Id);

        // Always true, because the six audit members are always written, even when unset.
        return true;
    }
}
