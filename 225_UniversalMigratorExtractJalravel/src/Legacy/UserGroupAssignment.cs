/*
 * Reads pairs of user and group keys: ListAsync passes Parser and the sql_a1Rc constant to
 * LegacyParser, and Parser turns each context into a UserGroupAssignment holding two raw longs.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Extract.Jalravel.Strings;
namespace UniversalMigrator.Extract.Jalravel.Legacy;
/// <summary>
/// Derives from the non-generic LegacyRecord and sets no Id, so the record carries only the two
/// keys.
/// </summary>
record UserGroupAssignment : LegacyRecord
{
    public required long UserId { get; init; }
    public required long GroupId { get; init; }
    /// <summary>
    /// Both keys use plain TryParseLong rather than the Id helper; GroupId comes from the
    /// usergroupusersUsergroup column.
    /// </summary>
    static UserGroupAssignment Parser(DataReaderParserContext Context) => new()
    {
        UserId = Context.TryParseLong(userid),
        GroupId = Context.TryParseLong(usergroupusersUsergroup),
    };
    public static IAsyncEnumerable<UserGroupAssignment> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync<UserGroupAssignment>(ConnectionString, ConnectionType, Parser, sql_a1Rc, Token);
    /// <summary>
    /// Adds nothing beyond the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);
}
