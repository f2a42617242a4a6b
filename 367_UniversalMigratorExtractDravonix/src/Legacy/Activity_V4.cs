/*
 * Holds one activity row in its V4 shape, keyed by a long id inherited from LegacyRecord. Client,
 * matter and user are referenced by display-number strings rather than by ids. The record only
 * carries data: its debugger view appends the Description to whatever the base display builds. Its
 * ToString and PrintMembers overrides print the type name, then the base members, then every
 * property in declared order.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Dravonix.Legacy;
internal record Activity_V4 : LegacyRecord<long>
{
    public required long? InvoiceId { get; init; }
    public required DateTime Date { get; init; }
    public required string? ClientDisplayNumber { get; init; }
    public required string? MatterDisplayNumber { get; init; }
    public required string? Description { get; init; }
    public required string? UserDisplayNumber { get; init; }
    public required bool OffInvoice { get; init; }
    /// <summary>
    /// Calls the base first so its display comes first, then adds Description to that builder's
    /// Data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder) => base
        .GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Description);
    /// <summary>
    /// Uses nameof, so the printed name is fixed as Activity_V4. The output looks like Activity_V4
    /// { ..., OffInvoice = False }.
    /// </summary>
    public override string ToString()
    {
        StringBuilder sb = new();
        sb.Append(nameof(Activity_V4));
        sb.Append(" { ");
        if (PrintMembers(sb)) sb.Append(' ');
        sb.Append('}');
        return sb.ToString();
    }
    /// <summary>
    /// Always returns true, so ToString always adds a space before the closing brace. A null
    /// InvoiceId prints nothing after the equals sign, and Date prints in the current culture's
    /// default format.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder)) builder.Append(", ");
        builder.Append(nameof(InvoiceId));
        builder.Append(" = ");
        builder.Append(InvoiceId.ToString());
        builder.Append(", ");
        builder.Append(nameof(Date));
        builder.Append(" = ");
        builder.Append(Date.ToString());
        builder.Append(", ");
        builder.Append(nameof(ClientDisplayNumber));
        builder.Append(" = ");
        builder.Append(ClientDisplayNumber);
        builder.Append(", ");
        builder.Append(nameof(MatterDisplayNumber));
        builder.Append(" = ");
        builder.Append(MatterDisplayNumber);
        builder.Append(", ");
        builder.Append(nameof(Description));
        builder.Append(" = ");
        builder.Append(Description);
        builder.Append(", ");
        builder.Append(nameof(UserDisplayNumber));
        builder.Append(" = ");
        builder.Append(UserDisplayNumber);
        builder.Append(", ");
        builder.Append(nameof(OffInvoice));
        builder.Append(" = ");
        builder.Append(OffInvoice.ToString());
        return true;
    }
}
