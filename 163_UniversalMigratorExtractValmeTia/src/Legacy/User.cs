/*
 * Reads tUser rows as User records with a login name, a password and an active flag, streamed by
 * ListAsync through Parser.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Legacy;

internal record User : LegacyRecord<string>
{
    /// <summary>
    /// True when the row's delStatus is false, because Parser negates that column.
    /// </summary>
    public required bool IsActive { get; init; }
    public required string UserName { get; init; }
    public required string Password { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(UserName).Status.IsEnabled(IsActive);

    /// <summary>
    /// Id comes from UserID, UserName from UserLoginName and Password from UserPassword; the
    /// initializer order differs from the property order without effect.
    /// </summary>
    private static User Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString("UserID", SafeName: true),
        IsActive = !Context.TryParseBool("delStatus"),
        Password = Context.TryParseString("UserPassword", SafeName: true),
        UserName = Context.TryParseString("UserLoginName", SafeName: true)
    };

    public static IAsyncEnumerable<User?> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => ConnectionString.ListAsync(ConnectionType, Parser, "SELECT * FROM tUser", Token);
}
