/*
 * Declares the fields shared by legacy transaction records such as TimeEntry, which fills them in
 * its Parser. Every property is required and init-only, so each derived record's object
 * initializer must set all of them. The debugger display adds status, subject and reference code.
 */
using System.Data.Common;
using System.Runtime.CompilerServices;

using UniversalMigrator.Extract.ValmeRa.Legacy.Order;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Legacy;

/* 
    Tables
*/
internal abstract record TransactionBase : LegacyBase
{
    public required TransactionStatus TransactionStatus { get; init; }
    public required string ReferenceCode { get; init; }
    public required bool IsReversed { get; init; }
    public required long? MatterId { get; init; }
    public required long? TemplateId { get; init; }
    public required long? LinkedId { get; init; }
    public required string BillNumber { get; init; }
    public required DateOnly? Date { get; init; }
    public required decimal? Total_Override { get; init; }
    public required string Subject { get; init; }
    public required string Description { get; init; }
    public required bool IsBillable { get; init; }
    public required string TimeKeeperReferenceCode { get; init; }
    public required DateOnly? Created_At { get; init; }
    public required long? Created_ById { get; init; }
    public required DateOnly? Updated_At { get; init; }

    /// <summary>
    /// Keeps whatever LegacyBase adds, then adds TransactionStatus as status, Subject as data and
    /// ReferenceCode as postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Status.Add(this.TransactionStatus)
            .Data.Add(this.Subject)
            .Postfix.Add(this.ReferenceCode);
}
