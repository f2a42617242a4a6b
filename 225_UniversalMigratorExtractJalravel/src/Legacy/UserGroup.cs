/*
 * Reads legacy user groups: ListAsync passes Parser and the sql_LGV2 query constant to
 * LegacyParser, and Parser builds each UserGroup from the id and subject columns only.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Extract.Jalravel.Strings;
namespace UniversalMigrator.Extract.Jalravel.Legacy;
record UserGroup : LegacyRecord<long>
{
    public required string Subject { get; init; }
    /// <summary>
    /// Subject is required, so the initializer must set it alongside the inherited Id.
    /// </summary>
    static UserGroup Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(id),
        Subject = Context.TryParseString(subject, true),
    };
    public static IAsyncEnumerable<UserGroup> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync<UserGroup>(ConnectionString, ConnectionType, Parser, sql_LGV2, Token);
    /// <summary>
    /// Adds Subject to the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
}
