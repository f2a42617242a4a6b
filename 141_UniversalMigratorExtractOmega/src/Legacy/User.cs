/*
 * Reads user accounts from the legacy database into User records keyed by a string. ListAsync
 * passes the USERS query and the private Parser to LegacyParser for an async sequence of records,
 * and the debugger display shows the full name.
 */
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.Omega.Legacy;

using static Storage.Legacy.ParsingExtensions;
using static System.Data.IDataReaderParserContextExtensions;

/// <summary>
/// All eight properties declared here are required, so Parser must keep setting every one of them.
/// </summary>
internal record User : Storage.Legacy.LegacyRecord<string>
{
    public required string? RowId { get; init; }
    public required string? Password { get; init; }
    public required long UserNumber { get; init; }
    public required string? FullName { get; init; }
    public required string? Email { get; init; }
    public required string? Created_By { get; init; }
    public required string? Updated_By { get; init; }
    public required bool IsActive { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(this.FullName);

    /// <summary>
    /// The record's Id comes from the EXTERNAL_ID field, with ROW_ID kept separately and
    /// USER_NUMBER read as a long. The active flag is read with TryParseBoolYN instead of the
    /// TryParseBool used for the time activity flags.
    /// </summary>
    private static User Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseString(IE.EXTERNAL_ID, true),
            RowId = Context.TryParseString(IE.ROW_ID, true),
            Password = Context.TryParseString(IE.PASSWORD, true),
            FullName = Context.TryParseString(IE.FULL_NAME, true),
            UserNumber = Context.TryParseLong(IE.USER_NUMBER),
            Email = Context.TryParseString(IE.EMAIL, true),
            Created_By = Context.TryParseString(IE.CREATED_BY, true),
            Updated_By = Context.TryParseString(IE.UPDATED_BY, true),
            IsActive = Context.TryParseBoolYN(IE.ACTIVE)
        };

    public static IAsyncEnumerable<User> ListAsync(string ConnectionString, Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Source = Queries.USERS;
        return Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Source, Token);
    }
}
