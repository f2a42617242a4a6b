/*
 * Reads the legacy user table rows through LegacyParser, keyed by the string column naaudef and
 * sorted on it. Parser maps each selected column to a record field, so the two must name the same
 * columns.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

/// <summary>
/// Keyed by a string, unlike the login table's long id, so ids from the two user tables are
/// separate key spaces.
/// </summary>
internal record User_UserTable : LegacyRecord<string>
{
    public required decimal Rate { get; init; }
    public required string Initials { get; init; }
    public required string FullName { get; init; }
    public required string Email { get; init; }

    /// <summary>
    /// Only the full name is added to the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(FullName);

    /// <summary>
    /// Each value is read from the column that the query selects for it, in the query's order:
    /// naaudef, nainits, nadesig, naworke, daratepr.
    /// </summary>
    static User_UserTable Parser(DataReaderParserContext Context)
        => new User_UserTable
        {
            Id = Context.TryParseString("naaudef"),
            Initials = Context.TryParseString("nainits"),
            Email = Context.TryParseString("nadesig"),
            FullName = Context.TryParseString("naworke"),
            Rate = Context.TryParseDecimal("daratepr"),
        };

    public static IAsyncEnumerable<User_UserTable> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // A plain column list with no type annotations. The ORDER BY column is the same one Parser
        // uses as Id, so rows arrive in Id order.
        var text = $"""
        --TrialWorks Export Script - Version 1.4.0.0b
        --Designated Field : Syntax: Column alias : Data Type : Length : Nullability
        --$Context_User$
        SELECT
        User_Table.naaudef,
        User_Table.nainits,
        User_Table.nadesig,
        User_Table.naworke,
        User_Table.daratepr
        FROM
        User_Table
        ORDER BY User_Table.naaudef
        """;

        // Streams the rows lazily, applying Parser to each and passing the token on.
        return LegacyParser.ListAsync<User_UserTable>(ConnectionString, ConnectionType, Parser, text, Token);
    }
}
