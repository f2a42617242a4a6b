/*
 * Describes one legacy time or billing activity as an immutable record: who worked on which client
 * and matter, when and for how long, its type and billing status, an optional invoice link, a
 * flat-rate amount, free text, UTC audit times and a source identifier. Every property is
 * required, so each creator must supply all fields, and the protected copy constructor duplicates
 * them when the record is cloned.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AbacusAccounting.Legacy;

abstract record Activity : LegacyRecord
{
    public required string ClientCode { get; init; }
    public required string MatterCode { get; init; }
    public required long TicketNumber { get; init; }
    public required string UserId { get; init; }
    public required DateTime Date { get; init; }
    public required TimeSpan Duration { get; init; }
    public required ActivityType Type { get; init; }
    public required ActivityBillingStatus Status { get; init; }
    /// <summary>
    /// Invoice number and date are nullable but still required, so a creator must set them to null
    /// explicitly when no invoice exists.
    /// </summary>
    public required long? Invoice_DisplayNumber { get; init; }
    public required DateTime? Invoice_Date { get; init; }
    public required decimal FlatRateAmount { get; init; }
    public required string Text { get; init; }
    public required DateTime Created_At_Utc { get; init; }
    public required DateTime Updated_At_Utc { get; init; }
    public required string AbacusId { get; init; }

    /// <summary>
    /// Builds on the base record's debugger display and then adds the type, the text and the
    /// flat-rate amount, in that order.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder: Builder).Type.Add(this.Type).Data.Add(this.Text).Postfix.Add(this.FlatRateAmount);

    /// <summary>
    /// Tells the compiler that this constructor assigns every required member, so clones need no
    /// object initializer. Any property added later must also be copied here.
    /// </summary>
    [SetsRequiredMembers]
    protected Activity(Activity original) : base(original)
    {
        this.ClientCode = original.ClientCode;
        this.MatterCode = original.MatterCode;
        this.TicketNumber = original.TicketNumber;
        this.UserId = original.UserId;
        this.Date = original.Date;
        this.Duration = original.Duration;
        this.Type = original.Type;
        this.Status = original.Status;
        this.Invoice_DisplayNumber = original.Invoice_DisplayNumber;
        this.Invoice_Date = original.Invoice_Date;
        this.FlatRateAmount = original.FlatRateAmount;
        this.Text = original.Text;
        this.Created_At_Utc = original.Created_At_Utc;
        this.Updated_At_Utc = original.Updated_At_Utc;
        this.AbacusId = original.AbacusId;
    }
}
