/*
 * Holds the fields shared by legacy activity records, identified together by matter and reference
 * number, which concrete activity records inherit along with a debugger display that includes the
 * description.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3Billing.Legacy;

internal abstract record Activity_Abstract : LegacyRecord<long>
{
    /// <summary>
    /// Part of primary key
    /// </summary>
    public required string MatterId { get; init; }
    /// <summary>
    /// Part of primary key
    /// </summary>
    public required long ReferenceNumber { get; init; }
    public required string UserId { get; init; }
    /// <summary>
    /// Being required yet nullable, this must be set explicitly in every initializer, even when the
    /// value is null.
    /// </summary>
    public required long? TimeKeeper { get; init; }
    public required string Description { get; init; }
    public required DateTime Date_Local { get; init; }
    public required DateTime Created_At_Local { get; init; }
    /// <summary>
    /// if <see cref="LegacyInvoice.Status"/> is not 0, has a value
    /// </summary>
    public required string InvoiceId { get; init; }
    public required long? ActivityTemplateCode { get; init; }
    public required string Phase_ActivityTagCode { get; init; }
    public required string Activity_ActivityTagCode { get; init; }
    public required ActivityBillingMethod BillingMethod { get; init; }

    /// <summary>
    /// Builds on the base debugger display and adds Description to its data section.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
}
