/*
 * Reads pairs of user and role keys: ListAsync passes Parser and the sql_eUgD constant to
 * LegacyParser, and Parser turns each context into a UserRoleAssignment holding two raw longs.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Extract.Jalravel.Strings;
namespace UniversalMigrator.Extract.Jalravel.Legacy;
/// <summary>
/// Like UserGroupAssignment, derives from the non-generic LegacyRecord and sets no Id.
/// </summary>
record UserRoleAssignment : LegacyRecord
{
    public required long UserId { get; init; }
    public required long RoleId { get; init; }
    /// <summary>
    /// RoleId comes from the userroleusersUserrole column through plain TryParseLong.
    /// </summary>
    static UserRoleAssignment Parser(DataReaderParserContext Context) => new()
    {
        UserId = Context.TryParseLong(userid),
        RoleId = Context.TryParseLong(userroleusersUserrole),
    };
    public static IAsyncEnumerable<UserRoleAssignment> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync<UserRoleAssignment>(ConnectionString, ConnectionType, Parser, sql_eUgD, Token);
    /// <summary>
    /// Adds nothing beyond the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);
}
