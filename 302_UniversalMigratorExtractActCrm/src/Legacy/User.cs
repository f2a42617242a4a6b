/*
 * Maps legacy user rows into User records, each keyed by a Guid and linked to a person and a role,
 * and streams them through LegacyParser with a fixed filter.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Legacy;

internal record User : LegacyRecord<Guid>
{
    public required Guid PersonId { get; init; }
    public required Guid RoleId { get; init; }
    public required string? UserName { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(UserName);

    /// <summary>
    /// Unlike PicklistItem, every Guid column here is read with TryParseGuid directly rather than
    /// through a named column helper.
    /// </summary>
    private static User Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseGuid(a.al.rh()),
        PersonId = Context.TryParseGuid(a.al.nc()),
        RoleId = Context.TryParseGuid(a.al.ri()),
        UserName = Context.TryParseString(a.al.rj(), true)
    };

    public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Filter = a.al.rk();
        var Items = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Filter, Token: Token);
        return Items;
    }
}
