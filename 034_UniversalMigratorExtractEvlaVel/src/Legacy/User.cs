/*
 * Lists users from the NAMES table, keeping only rows whose name contains a '|' character, ordered
 * by name code. Each row becomes an immutable User with an active flag, contact details and six
 * hourly rates. ListAsync hands the query and the static Parser to LegacyParser.ListAsync and
 * returns its stream.
 */
using System.Collections.Immutable;
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EvlaVel.Legacy;

internal record User : LegacyRecord<string>
{
    public required bool IsActive { get; init; }
    public required string DisplayNumber { get; init; }
    public required string Username { get; init; }
    public required string FullName { get; init; }
    /// <summary>
    /// Holds the six hourly charges in column order: index 0 is HOURLYCHARGE and index 5 is
    /// HOURLYCHARGE6.
    /// </summary>
    public required ImmutableArray<decimal> Rates { get; init; }
    public required string Email { get; init; }
    public required string Phone1 { get; init; }
    public required string Phone2 { get; init; }
    public required string Fax { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(FullName)
        .Status.IsEnabled(IsActive);

    /// <summary>
    /// Id and DisplayNumber both come from CODE. IsActive is the negation of RETIRED read as a Y/N
    /// flag.
    /// </summary>
    static User Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Code(),
        IsActive = !Context.RetiredYN(),
        DisplayNumber = Context.Code(),
        Username = Context.TryParseString("Username", true),
        FullName = Context.TryParseString("FirstName", true),
        Rates =
        [
            Context.TryParseDecimal("HOURLYCHARGE"),
            Context.TryParseDecimal("HOURLYCHARGE2"),
            Context.TryParseDecimal("HOURLYCHARGE3"),
            Context.TryParseDecimal("HOURLYCHARGE4"),
            Context.TryParseDecimal("HOURLYCHARGE5"),
            Context.TryParseDecimal("HOURLYCHARGE6")
        ],
        Email = Context.TryParseString("Email", true),
        Fax = Context.TryParseString("FAXNUMBER", true),
        Phone1 = Context.TryParseString("Phone1", true),
        Phone2 = Context.TryParseString("Phone2", true)
    };

    public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Parser looks columns up by alias, so renaming an alias here needs the same change in
        // Parser. LIKE '%|%' matches a pipe anywhere in NAME, and rows without one are never
        // listed.
        const string sql = """
            SELECT
                NAMES.NAMECODE AS CODE,
                NAMES.RETIRED AS RETIRED,
                NAMES.NAMECODE AS DisplayNumber,
                NAMES.FIRSTNAME AS Username,
                NAMES.NAME AS FirstName,
                NAMES.HOURLYCHARGE AS HOURLYCHARGE,
                NAMES.HOURLYCHARGE2 AS HOURLYCHARGE2,
                NAMES.HOURLYCHARGE3 AS HOURLYCHARGE3,
                NAMES.HOURLYCHARGE4 AS HOURLYCHARGE4,
                NAMES.HOURLYCHARGE5 AS HOURLYCHARGE5,
                NAMES.HOURLYCHARGE6 AS HOURLYCHARGE6,
                NAMES.EMAILADDRESS AS Email,
                NAMES.FAXNUMBER AS FAXNUMBER,
                NAMES.TELEPHONENUMBER AS Phone1,
                NAMES.HOMEPHONENUMBER AS Phone2
            FROM NAMES
            WHERE NAMES.Name LIKE '%|%'
            ORDER BY NAMES.NAMECODE
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
