/*
 * Maps each row of the COURT table to a Court record keyed by COURT:ID. ListAsync passes a SELECT
 * * query ordered by that key, together with Parser, to LegacyParser.ListAsync, which builds
 * records with it. Most columns are read as strings. The order date and the two numeric codes are
 * read as nullable values and passed through OldIsNull and ZeroIsNull before they are stored.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FilePro.Legacy;

/// <summary>
/// Id comes from LegacyRecord&lt;string&gt; and holds the COURT:ID text.
/// </summary>
internal record Court : LegacyRecord<string>
{
    public required string Court_Region { get; init; }

    public required string Court_CourtName { get; init; }

    public required string Court_Division { get; init; }

    public required string Court_List { get; init; }

    public required string Court_Case_Number { get; init; }

    /// <summary>
    /// Year and claim amount stay as text exactly as read; nothing here converts them to numbers.
    /// </summary>
    public required string Court_Year { get; init; }

    public required string Court_Claim_Amount { get; init; }

    public required string Court_Registry { get; init; }

    public required string Court_Address { get; init; }

    public required string Court_Street { get; init; }

    public required string Court_Suburb { get; init; }

    public required string Court_Postcode { get; init; }

    public required string Court_Phone { get; init; }

    public required string Court_Facsimile { get; init; }

    public required string Court_Email { get; init; }

    public required string Court_Dx { get; init; }

    public required string Court_Appeal_No { get; init; }

    public required string Court_Firm_Id { get; init; }

    /// <summary>
    /// Nullable, since Parser stores the result of OldIsNull on the COURT:ORDERDATE value.
    /// </summary>
    public required DateOnly? Court_Order_Date { get; init; }

    /// <summary>
    /// Nullable, since Parser stores the result of ZeroIsNull on the COURT:TYPE value.
    /// </summary>
    public required long? Court_Type { get; init; }

    public required long? Court_Originating_App { get; init; }
    
    /// <summary>
    /// Property names do not always match column names (Court_Case_Number reads COURT:CASENO,
    /// Court_Claim_Amount reads COURT:CLAIMAMT, Court_Originating_App reads COURT:ORIGAPP).
    /// Renaming a column therefore means editing the matching string here.
    /// </summary>
    private static Court Parser(DataReaderParserContext Context)
    {
        // Every property is marked required, so leaving one out of this initializer is a compile
        // error rather than a silent default.
        return new()
        {
            Id                      = Context.TryParseString("COURT:ID", Fallback: true)!,
            Court_Region            = Context.TryParseString("COURT:REGION", Fallback: true)!,
            Court_CourtName         = Context.TryParseString("COURT:COURTNAME", Fallback: true)!,
            Court_Division          = Context.TryParseString("COURT:DIVISION", Fallback: true)!,
            Court_List              = Context.TryParseString("COURT:LIST", Fallback: true)!,
            Court_Case_Number       = Context.TryParseString("COURT:CASENO", Fallback: true)!,
            Court_Year              = Context.TryParseString("COURT:YEAR", Fallback: true)!,
            Court_Claim_Amount      = Context.TryParseString("COURT:CLAIMAMT", Fallback: true)!,
            Court_Registry          = Context.TryParseString("COURT:REGISTRY", Fallback: true)!,
            Court_Address           = Context.TryParseString("COURT:ADDRESS", Fallback: true)!,
            Court_Street            = Context.TryParseString("COURT:STREET", Fallback: true)!,
            Court_Suburb            = Context.TryParseString("COURT:SUBURB", Fallback: true)!,
            Court_Postcode          = Context.TryParseString("COURT:POSTCODE", Fallback: true)!,
            Court_Phone             = Context.TryParseString("COURT:PHONE", Fallback: true)!,
            Court_Facsimile         = Context.TryParseString("COURT:FACSIMILE", Fallback: true)!,
            Court_Email             = Context.TryParseString("COURT:EMAIL", Fallback: true)!,
            Court_Dx                = Context.TryParseString("COURT:DX", Fallback: true)!,
            Court_Appeal_No         = Context.TryParseString("COURT:APPEALNO", Fallback: true)!,
            Court_Firm_Id           = Context.TryParseString("COURT:FIRMID", Fallback: true)!,
            Court_Order_Date        = Context.TryParseDateOnly("COURT:ORDERDATE").OldIsNull(),
            Court_Type              = Context.TryParseLong("COURT:TYPE").ZeroIsNull(),
            Court_Originating_App   = Context.TryParseLong("COURT:ORIGAPP").ZeroIsNull(),
        };
    }

    public static IAsyncEnumerable<Court> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // SELECT * works because Parser names each column it reads, so column order in COURT does
        // not matter.
        string sql = "SELECT * FROM COURT ORDER BY COURT:ID";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
