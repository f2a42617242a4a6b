/*
 * Reads matter rows from a legacy practice-management database into immutable Matter records.
 * ListAsync passes the static Parser method and the ORM_SQL_LIST query to LegacyParser.ListAsync
 * and returns the resulting async stream. Parser builds one record from a DataReaderParserContext,
 * taking each property from a named column. The Id is inherited from the LegacyRecord<long> base,
 * and GetDebuggerDisplayBuilder adds the matter's description and reference code to the base
 * debugger text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;

internal partial record Matter : LegacyRecord<long>
{
    public required string Client_RpKey { get; init; }

    /// <summary>
    /// Holds the negation of the stored status flag, so a stored true becomes false here (see
    /// Parser).
    /// </summary>
    public required bool Status { get; init; }

    public required long Category { get; init; }

    /// <summary>
    /// Nullable, unlike Date_Open and StatuteLimit; Parser passes the close-date column through
    /// OldIsNull before storing it.
    /// </summary>
    public required DateOnly? Date_Close { get; init; }

    public required DateOnly Date_Open { get; init; }

    /// <summary>
    /// Filled from the file-number column, not from a column of the same name.
    /// </summary>
    public required string ReferenceCode { get; init; }

    /// <summary>
    /// Filled from the matter column.
    /// </summary>
    public required string Description { get; init; }

    public required string Comment { get; init; }

    public required string Note_1 { get; init; }

    public required string Note_2 { get; init; }

    public required string Note_3 { get; init; }

    /// <summary>
    /// Each of the three timekeeper ids is paired with a decimal percent read from its own column;
    /// Parser does not check the percents against each other or against any total.
    /// </summary>
    public required long Timekeeper_Originating { get; init; }

    public required decimal Timekeeper_Originating_Percent { get; init; }

    public required long Timekeeper_Primary { get; init; }

    public required decimal Timekeeper_Primary_Percent { get; init; }

    public required long Timekeeper_Secondary { get; init; }

    public required decimal Timekeeper_Secondary_Percent { get; init; }

    public required string Contact { get; init; }

    public required string ReferredBy { get; init; }

    public required string OpposingAttorney { get; init; }

    public required string Judge { get; init; }

    public required string Location { get; init; }

    public required string Court { get; init; }

    public required DateOnly StatuteLimit { get; init; }

    /// <summary>
    /// The property keeps its spelling as it stands; Parser fills it from COLUMN_FILINGCOUNTY.
    /// </summary>
    public required string FillingCounty { get; init; }

    public required string JurisdictionState { get; init; }

    public required string Verdict { get; init; }

    public required bool T3_Integration { get; init; }

    public required string TaxId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Description goes into the data section and ReferenceCode into the postfix, after
        // whatever the base builder has already added.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description).Postfix.Add(ReferenceCode);
    }

    private static Matter Parser(DataReaderParserContext Context)
    {
        // Every property is required, so this initializer must set all of them or it won't
        // compile; a new property needs a column read added here.
        return new Matter()
        {
            Id = Context.TryParseLong(COLUMN_ID),
            Client_RpKey = Context.TryParseString(COLUMN_CLIENT_RPKEY, true),
            Status = !Context.TryParseBool(COLUMN_STATUS),
            Category = Context.TryParseLong(COLUMN_CATEGORY),
            Date_Close = Context.TryParseDateOnly(COLUMN_DATE_CLOSE).OldIsNull(),
            Date_Open = Context.TryParseDateOnly(COLUMN_DATE_OPEN),
            ReferenceCode = Context.TryParseString(COLUMN_FILENUMBER, true),
            Description = Context.TryParseString(COLUMN_MATTER, true),
            Comment = Context.TryParseString(COLUMN_COMMENT, true),
            Note_1 = Context.TryParseString(COLUMN_NOTE_1, true),
            Note_2 = Context.TryParseString(COLUMN_NOTE_2, true),
            Note_3 = Context.TryParseString(COLUMN_NOTE_3, true),
            Timekeeper_Originating = Context.TryParseLong(COLUMN_TIMEKEEPER_ORIGINATING),
            Timekeeper_Originating_Percent = Context.TryParseDecimal(COLUMN_TIMEKEEPER_ORIGINATING_PERCENT),
            Timekeeper_Primary = Context.TryParseLong(COLUMN_TIMEKEEPER_PRIMARY),
            Timekeeper_Primary_Percent = Context.TryParseDecimal(COLUMN_TIMEKEEPER_PRIMARY_PERCENT),
            Timekeeper_Secondary = Context.TryParseLong(COLUMN_TIMEKEEPER_SECONDARY),
            Timekeeper_Secondary_Percent = Context.TryParseDecimal(COLUMN_TIMEKEEPER_SECONDARY_PERCENT),
            Contact = Context.TryParseString(COLUMN_CONTACT, true),
            ReferredBy = Context.TryParseString(COLUMN_REFERREDBY, true),
            OpposingAttorney = Context.TryParseString(COLUMN_OPPOSINGATTORNEY, true),
            Judge = Context.TryParseString(COLUMN_JUDGE, true),
            Location = Context.TryParseString(COLUMN_LOCATION, true),
            Court = Context.TryParseString(COLUMN_COURT, true),
            StatuteLimit = Context.TryParseDateOnly(COLUMN_STATUTELIMIT),
            FillingCounty = Context.TryParseString(COLUMN_FILINGCOUNTY, true),
            JurisdictionState = Context.TryParseString(COLUMN_JURISDICTIONSTATE, true),
            Verdict = Context.TryParseString(COLUMN_VERDICT, true),
            T3_Integration = Context.TryParseBool(COLUMN_T3_INTEGRATION),
            TaxId = Context.TryParseString(COLUMN_TAXID, true)
        };
    }
    
    /// <summary>
    /// The cancellation token is forwarded unchanged, and LegacyParser's stream is returned
    /// directly.
    /// </summary>
    public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
    {
        var sqlQuery = ORM_SQL_LIST;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sqlQuery, Token);
    }
}
