/*
 * Reads every row of the Matters table into an immutable Matter record. ListAsync holds the SQL
 * and passes it, together with the private Parser, to LegacyParser.ListAsync, whose async stream
 * of records it returns. Parser looks up columns by the names the outer SELECT emits, so the
 * query's aliases and the names passed to the TryParse calls must stay in step. The record also
 * adds the matter description to the debugger display built by its base type.
 */
namespace UniversalMigrator.Extract.ValmeTia.Legacy;

using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// The key type is string, and Parser fills Id from the MatterId column. Every data member is a
/// required init property, so any initializer must assign all of them, including the nullable ones.
/// </summary>
internal record Matter : LegacyRecord<string>
{
    public required string ReferenceCode { get; init; }
    public required string MatterStatusId { get; init; }
    public required string Description { get; init; }
    /// <summary>
    /// Nullable dates and ReviewPeriod are still required: the initializer must assign them even
    /// when the value is null.
    /// </summary>
    public required DateTime? DateOpened { get; init; }
    public required DateTime? DateClosed { get; init; }
    public required string LocationId { get; init; }
    public required string PracticeAreaId { get; init; }
    public required string ArchiveLocation { get; init; }
    public required string AlternateReference { get; init; }
    public required string ClientBankId { get; init; }
    public required string ChargeRateId { get; init; }
    public required DateTime? DateArchived { get; init; }
    public required DateTime? DateToDestroy { get; init; }
    public required string DepositBankId { get; init; }
    public required DateTime? DateDestroyed { get; init; }
    public required string ReferralSourceId { get; init; }
    public required string OfficeBankId { get; init; }
    public required long? ReviewPeriod { get; init; }
    public required string RiskAssessmentId { get; init; }

    /// <summary>
    /// Keeps whatever the base display builds and appends Description to its Data section.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description);
    }

    /// <summary>
    /// Maps one row to a Matter by column name. Several properties differ from their columns:
    /// ReferenceCode comes from MatterRef, Description from MatterDesc and AlternateReference from
    /// AlternateRef. The four date columns pass through OldIsNull, and ReviewPeriod passes through
    /// ZeroIsNull, before being assigned.
    /// </summary>
    private static Matter Parser(DataReaderParserContext Context)
    {
        return new Matter
        {
            Id = Context.TryParseString("MatterId"),
            ReferenceCode = Context.TryParseString("MatterRef"),
            MatterStatusId = Context.TryParseString("MatterStatusId"),
            Description = Context.TryParseString("MatterDesc"),
            DateOpened = Context.TryParseDateTime("OpenDate").OldIsNull(),
            DateClosed = Context.TryParseDateTime("CloseDate").OldIsNull(),
            LocationId = Context.TryParseString("LocationId"),
            PracticeAreaId = Context.TryParseString("PracticeAreaId"),
            ArchiveLocation = Context.TryParseString("ArchiveLocation"),
            AlternateReference = Context.TryParseString("AlternateRef"),
            ClientBankId = Context.TryParseString("ClientBankId"),
            ChargeRateId = Context.TryParseString("ChargeRateId"),
            DateArchived = Context.TryParseDateTime("DateArchived").OldIsNull(),
            DateToDestroy = Context.TryParseDateTime("DateToDestroy").OldIsNull(),
            DepositBankId = Context.TryParseString("DepositBankId"),
            DateDestroyed = Context.TryParseDateTime("DateDestroyed").OldIsNull(),
            ReferralSourceId = Context.TryParseString("ReferralSourceId"),
            OfficeBankId = Context.TryParseString("OfficeBankId"),
            ReviewPeriod = Context.TryParseLong("ReviewPeriod").ZeroIsNull(),
            RiskAssessmentId = Context.TryParseString("RiskAssessmentId")
        };
    }

    public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The inner query renames ReferralSourceId to ReferralContactId, and the outer query
        // renames it back, so Parser's lookup of ReferralSourceId depends on both aliases. The
        // status and bank columns are qualified with the subquery alias P and re-aliased to their
        // plain names. Changing any output name breaks the matching TryParse call in Parser.
        var sql = """
SELECT
    MatterId,
    MatterRef,
    P.MatterStatusId AS MatterStatusId,
    MatterDesc,
    OpenDate,
    CloseDate,
    LocationId,
    PracticeAreaId,
    ArchiveLocation,
    AlternateRef,
    P.ClientBankId AS ClientBankId,
    ChargeRateId,
    DateArchived,
    DateToDestroy,
    P.DepositBankId AS DepositBankId,
    DateDestroyed,
    ReferralContactId AS ReferralSourceId,
    P.OfficeBankId AS OfficeBankId,
    ReviewPeriod,
    RiskAssessmentId
FROM
(
    SELECT
        MatterId,
        MatterRef,
        MatterStatusId,
        MatterDesc,
        OpenDate,
        CloseDate,
        LocationId,
        PracticeAreaId,
        ArchiveLocation,
        AlternateRef,
        ClientBankId,
        ChargeRateId,
        DateArchived,
        DateToDestroy,
        DepositBankId,
        DateDestroyed,
        ReferralSourceId AS ReferralContactId,
        OfficeBankId,
        ReviewPeriod,
        RiskAssessmentId
    FROM
        Matters
) AS P
""";

        // The connection string, connection type and cancellation token go straight to
        // LegacyParser.ListAsync, and this method opens nothing itself.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
