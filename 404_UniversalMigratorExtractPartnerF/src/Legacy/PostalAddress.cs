/*
 * Reads every row of dbo.PostalAddress into immutable PostalAddress records, keyed by the row's
 * numeric ID. ListAsync builds the query and passes it, together with Parser, to
 * LegacyParser.ListAsync, which calls Parser once per row. Parser looks columns up by the query's
 * aliases, so the aliases and the names in Parser must change together.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy;

internal record PostalAddress : LegacyRecord<long>
{
    public required bool IsActive { get; init; } // PostalAddress.XA_Status, int, NOT NULL

    public required string ContactId { get; init; } // PostalAddress.MasterKey, int, NULL
    public required string Subject { get; init; } // PostalAddress.Subject, varchar(255), NULL
    public required string Street1 { get; init; } // PostalAddress.Street1, varchar(35), NULL
    public required string Street2 { get; init; } // PostalAddress.Street2, varchar(35), NULL
    public required string City { get; init; } // PostalAddress.City, varchar(32), NULL
    public required string County { get; init; } // PostalAddress.County, varchar(32), NULL
    public required string PostalCode { get; init; } // PostalAddress.PostalCode, varchar(10), NULL
    public required string DX { get; init; } // PostalAddress.DX, varchar(30), NULL
    public required string Country { get; init; } // PostalAddress.Country, varchar(64), NULL

    /// <summary>
    /// Puts the first street line in the data part and the subject in the postfix, so an address
    /// can be recognised in the debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        var Result = base.GetDebuggerDisplayBuilder(Builder);
        Result.Data.Add(Street1);
        Result.Postfix.Add(Subject);
        return Result;
    }

    /// <summary>
    /// The ! after each TryParseString call only silences the compiler's nullable warning; a null
    /// result is still stored in the non-nullable property.
    /// </summary>
    private static PostalAddress Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong("Id"),
        IsActive = Context.IsActive("XA_Status"),

        ContactId = Context.TryParseString("Contact_Id", true)!,
        Subject = Context.TryParseString("Name", true)!,
        Street1 = Context.TryParseString("Street1", true)!,
        Street2 = Context.TryParseString("Street2", true)!,
        City = Context.TryParseString("City", true)!,
        County = Context.TryParseString("County", true)!,
        PostalCode = Context.TryParseString("Post_Code", true)!,
        DX = Context.TryParseString("DX", true)!,
        Country = Context.TryParseString("Country", true)!,
    };

    public static IAsyncEnumerable<PostalAddress> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        // NOLOCK reads without taking shared locks, so the extract does not block writers but may
        // see uncommitted rows. Subject is aliased to Name and PostalCode to Post_code to match
        // the names Parser asks for.
        var SQL =
            "SELECT " +
            "PostalAddress.ID AS Id, " +
            "PostalAddress.XA_Status AS XA_Status, " +
            "PostalAddress.MasterKey AS Contact_Id, " +
            "PostalAddress.Subject AS Name, " +
            "PostalAddress.Street1, " +
            "PostalAddress.Street2, " +
            "PostalAddress.City, " +
            "PostalAddress.County, " +
            "PostalAddress.PostalCode AS Post_code, " +
            "PostalAddress.DX, " +
            "PostalAddress.Country " +
            "FROM dbo.PostalAddress WITH (NOLOCK)";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
