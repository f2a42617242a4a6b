/*
 * Reads legacy user roles: ListAsync passes Parser and the sql_uoLn query constant to
 * LegacyParser, and Parser builds each UserRole from the id, subject and description columns.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Extract.Jalravel.Strings;
namespace UniversalMigrator.Extract.Jalravel.Legacy;
record UserRole : LegacyRecord<long>
{
    public required string Subject { get; init; }
    public required string Description { get; init; }
    /// <summary>
    /// Both strings pass true as TryParseString's second argument, as in the User and UserGroup
    /// parsers.
    /// </summary>
    static UserRole Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(id),
        Subject = Context.TryParseString(subject, true),
        Description = Context.TryParseString(description, true),
    };
    public static IAsyncEnumerable<UserRole> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync<UserRole>(ConnectionString, ConnectionType, Parser, sql_uoLn, Token);
    /// <summary>
    /// Shows only Subject in the debugger display; Description is left out.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
}
