/*
 * Holds one activity row in its V5 shape, keyed by a long id inherited from LegacyRecord. Unlike
 * V4, it links invoice, contact, matter and user through nullable ids rather than display numbers,
 * and it adds phase and task codes. Its debugger view appends the Description to the base display.
 * ToString with PrintMembers prints the type name, then the base members, then each property in
 * declared order.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Dravonix.Legacy;
internal record Activity_V5 : LegacyRecord<long>
{
    public required long? InvoiceId { get; init; }
    public required long? ContactId { get; init; }
    public required long? MatterId { get; init; }
    public required long? UserId { get; init; }
    public required DateTime Date { get; init; }
    public required string? Description { get; init; }
    public required string? Code_Phase { get; init; }
    public required string? Code_Task { get; init; }
    public required bool OffInvoice { get; init; }
    /// <summary>
    /// Calls the base first, then adds Description to the same builder's Data, so the base display
    /// precedes it.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder) => base
        .GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Description);
    /// <summary>
    /// Uses nameof, so the printed name is fixed as Activity_V5 whatever runtime type prints it.
    /// </summary>
    public override string ToString()
    {
        StringBuilder sb = new();
        sb.Append(nameof(Activity_V5));
        sb.Append(" { ");
        if (PrintMembers(sb)) sb.Append(' ');
        sb.Append('}');
        return sb.ToString();
    }
    /// <summary>
    /// Returns true unconditionally, so ToString pads before the closing brace. A missing id prints
    /// empty, for example "MatterId = ,", and a null Code_Phase or Code_Task appends nothing.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder)) builder.Append(", ");
        builder.Append(nameof(InvoiceId));
        builder.Append(" = ");
        builder.Append(InvoiceId.ToString());
        builder.Append(", ");
        builder.Append(nameof(ContactId));
        builder.Append(" = ");
        builder.Append(ContactId.ToString());
        builder.Append(", ");
        builder.Append(nameof(MatterId));
        builder.Append(" = ");
        builder.Append(MatterId.ToString());
        builder.Append(", ");
        builder.Append(nameof(UserId));
        builder.Append(" = ");
        builder.Append(UserId.ToString());
        builder.Append(", ");
        builder.Append(nameof(Date));
        builder.Append(" = ");
        builder.Append(Date.ToString());
        builder.Append(", ");
        builder.Append(nameof(Description));
        builder.Append(" = ");
        builder.Append(Description);
        builder.Append(", ");
        builder.Append(nameof(Code_Phase));
        builder.Append(" = ");
        builder.Append(Code_Phase);
        builder.Append(", ");
        builder.Append(nameof(Code_Task));
        builder.Append(" = ");
        builder.Append(Code_Task);
        builder.Append(", ");
        builder.Append(nameof(OffInvoice));
        builder.Append(" = ");
        builder.Append(OffInvoice.ToString());
        return true;
    }
}
