/*
 * Reads matter rows that are not marked deleted from the legacy database and maps each one into an
 * immutable Matter record. ListAsync builds the SELECT and passes it, with the private Parser, to
 * LegacyParser.ListAsync, which supplies a DataReaderParserContext for each row. Parser then reads
 * the columns through that context into the record's required init-only properties, including the
 * audit fields inherited from AuditRecord.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LorraVex.Legacy;

/// <summary>
/// As a record with required init-only properties, a Matter can only be built by an object
/// initializer that sets every property listed here, and Parser below is that initializer.
/// </summary>
internal record Matter : AuditRecord
{
    /// <summary>
    /// The primary case number is parsed as a long, while the two alternate numbers below are kept
    /// as strings.
    /// </summary>
    public required long CaseNumber { get; init; }

    public required string CaseNumber_Alternate1 { get; init; }

    public required string CaseNumber_Alternate2 { get; init; }

    /// <summary>
    /// These dates are nullable so a row can leave them unset, and Parser fills each one through
    /// TryParseDateTime followed by DefaultIsNull.
    /// </summary>
    public required DateTime? Incident_Date { get; init; }

    public required DateTime? Opened_At { get; init; }

    public required DateTime? Closed_At { get; init; }

    public required DateTime? Limitation_Date { get; init; }

    public required DateTime? Intake_Date { get; init; }

    public required string Intake_By_StaffId { get; init; }

    public required string Description { get; init; }

    public required string CourtCaseNumber { get; init; }

    public required string CourtCaseCaption { get; init; }

    public required string Special_Note { get; init; }

    public required string PracticeAreaId { get; init; }

    public required string ClassId { get; init; }

    public required string ReferredBy_ContactId { get; init; }

    public required string ReferredTo_ContactId { get; init; }

    public required DateTime? Reassign_Date { get; init; }

    public required string Court_ContactId { get; init; }

    public required string Judge_ContactId { get; init; }

    public required string BillTo_ContactId { get; init; }

    public required string CaseName { get; init; }

    /// <summary>
    /// IsClosed, IsOpen and IsArchived each come from their own column and are not derived from one
    /// another or from Closed_At.
    /// </summary>
    public required bool IsClosed { get; init; }

    public required long Stage { get; init; }

    public required string MarketingSourceId { get; init; }

    public required string MarketingCampaignId { get; init; }

    public required bool IsArchived { get; init; }

    public required bool IsOpen { get; init; }

    public required string IntakeComment { get; init; }

    /// <summary>
    /// The debugger text adds CaseName as data and Description as a postfix to what AuditRecord
    /// already shows.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(CaseName).Postfix.Add(Description);

    /// <summary>
    /// Each property reads one column of the current row, named by a Constants entry, through
    /// Context. The ! after TryParseString only silences the nullable warning and does not check
    /// the value at run time. The creator and updater staff ids are read through two different
    /// constants, DEFAULT_AUDIT_USER and AUDIT_USER.
    /// </summary>
    private static Matter Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.Id(Constants.ID),
            CaseNumber = Context.TryParseLong(Constants.CASE_NO),
            CaseNumber_Alternate1 = Context.TryParseString(Constants.CASE_NO_ALT1)!,
            CaseNumber_Alternate2 = Context.TryParseString(Constants.CASE_NO_ALT2)!,
            Incident_Date = Context.TryParseDateTime(Constants.INCIDENT_DATE).DefaultIsNull(),
            Opened_At = Context.TryParseDateTime(Constants.OPENED_AT).DefaultIsNull(),
            Closed_At = Context.TryParseDateTime(Constants.CLOSED_AT).DefaultIsNull(),
            Limitation_Date = Context.TryParseDateTime(Constants.LIMITATION_DATE).DefaultIsNull(),
            Intake_Date = Context.TryParseDateTime(Constants.INTAKE_DATE).DefaultIsNull(),
            Intake_By_StaffId = Context.TryParseString(Constants.INTAKE_BY)!,
            Description = Context.TryParseString(Constants.DESCRIPTION)!,
            CourtCaseNumber = Context.TryParseString(Constants.COURT_CASE_NO)!,
            CourtCaseCaption = Context.TryParseString(Constants.COURT_CASE_CAPTION)!,
            Special_Note = Context.TryParseString(Constants.NOTE)!,
            PracticeAreaId = Context.TryParseString(Constants.PRACTICE_AREA)!,
            ClassId = Context.TryParseString(Constants.CLASS)!,
            ReferredBy_ContactId = Context.TryParseString(Constants.REFERRED_BY)!,
            ReferredTo_ContactId = Context.TryParseString(Constants.REFERRED_TO)!,
            Reassign_Date = Context.TryParseDateTime(Constants.REASSIGN_DATE).DefaultIsNull(),
            Court_ContactId = Context.TryParseString(Constants.COURT_ID)!,
            Judge_ContactId = Context.TryParseString(Constants.JUDGE_ID)!,
            BillTo_ContactId = Context.TryParseString(Constants.BILL_TO)!,
            Created_At = Context.Created_At(Constants.CREATED_AT),
            Updated_At = Context.Updated_At(Constants.UPDATED_AT),
            Created_By_StaffId = Context.Created_By_StaffId(Constants.DEFAULT_AUDIT_USER),
            Updated_By_StaffId = Context.Updated_By_StaffId(Constants.AUDIT_USER),
            CaseName = Context.TryParseString(Constants.CASE_NAME)!,
            IsClosed = Context.TryParseBool(Constants.IS_CLOSED),
            Stage = Context.TryParseLong(Constants.STAGE),
            MarketingSourceId = Context.TryParseString(Constants.SOURCE)!,
            MarketingCampaignId = Context.TryParseString(Constants.CAMPAIGN)!,
            IsArchived = Context.TryParseBool(Constants.IS_ARCHIVED),
            IsOpen = Context.TryParseBool(Constants.IS_OPEN),
            IntakeComment = Context.TryParseString(Constants.INTAKE_COMM)!
        };

    public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Column names are quoted with backticks, but the table name is inserted unquoted. Rows
        // whose IS_DELETED column is nonzero are left out, and the rest come back in ascending ID
        // order.
        string CommandText =
            $"SELECT * FROM {Constants.MATTER_TABLE_NAME} WHERE `{Constants.IS_DELETED}` = 0 ORDER BY `{Constants.ID}`";
        // The private Parser is passed in as the row mapper, so it is reached only through this
        // call, and the token is passed on to LegacyParser.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
    }
}
