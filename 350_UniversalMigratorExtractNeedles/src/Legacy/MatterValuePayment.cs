/*
 * Extracts payments recorded against matter values from a legacy Needles database as
 * MatterValuePayment records. ListAsync runs the payment query through LegacyParser.ListAsync with
 * the static Parser, which maps one row to one record. It then drops every record whose Amount is
 * zero. Each payment refers to its matter value by MatterValue_Id and may also carry an optional
 * DueToFirm_MatterValue_Id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using NV = UniversalMigrator.Extract.Needles.Legacy.NV;

namespace UniversalMigrator.Extract.Needles.Legacy;

internal record MatterValuePayment : LegacyRecord<long>
{
    /// <summary>
    ///  original Needles Id for a Matter Value record
    /// </summary>
    public required long MatterValue_Id { get; init; }

    /// <summary>
    /// original Needles Matter Value Id for the "Due to firm" matter value payment
    /// </summary>
    public required long? DueToFirm_MatterValue_Id { get; init; }

    /// <summary>
    /// amount in dollars
    /// </summary>
    public required decimal Amount { get; init; }

    /// <summary>
    /// customer paying amount
    /// </summary>
    public required string? Paid_By { get; init; }

    /// <summary>
    /// firm or payee
    /// </summary>
    public required string? Paid_To { get; init; }

    /// <summary>
    /// date paid
    /// </summary>
    public required DateOnly? Paid_At { get; init; }

    /// <summary>
    /// Check ReferenceCode
    /// </summary>
    public required string? Check_ReferenceCode { get; init; }

    /// <summary>
    /// Accounting ReferenceCode
    /// </summary>
    public required string? Accounting_ReferenceCode { get; init; }

    /// <summary>
    /// Only the amount is added to the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Amount);

    static MatterValuePayment Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(NV.MatterValuePayment.MatterValuePayment.Id)!,
        MatterValue_Id = Context.TryParseLong(NV.MatterValuePayment.MatterValuePayment.MatterValue_Id)!,
        DueToFirm_MatterValue_Id = Context.TryParseLong(NV.MatterValuePayment.MatterValuePayment.DueToFirm_MatterValue_Id)!.ZeroIsNull(),
        Amount = Context.TryParseDecimal(NV.MatterValuePayment.MatterValuePayment.Amount),
        Paid_By = Context.TryParseString(NV.MatterValuePayment.MatterValuePayment.Paid_By, true)!,
        Paid_To = Context.TryParseString(NV.MatterValuePayment.MatterValuePayment.Paid_To, true)!,
        Paid_At = Context.TryParseDateOnly(NV.MatterValuePayment.MatterValuePayment.Paid_At)!.OldIsNull(),
        Check_ReferenceCode = Context.TryParseString(NV.MatterValuePayment.MatterValuePayment.Check_ReferenceCode, true)!,
        Accounting_ReferenceCode = Context.TryParseString(NV.MatterValuePayment.MatterValuePayment.Accounting_ReferenceCode, true),
    };

    public static IAsyncEnumerable<MatterValuePayment> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
    {
        var sql = NV.MatterValuePayment.MatterValuePayment.SQL;
        // The filter runs after parsing, so every row is parsed first. A row with Amount 0 is then
        // discarded, while one with 12.50 is passed on, so callers never see zero-amount payments.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token)
            .Where(x => x.Amount != default);
    }
}
