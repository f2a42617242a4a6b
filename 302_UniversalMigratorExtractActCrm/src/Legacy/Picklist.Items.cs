/*
 * Describes picklist items read from the legacy database: Parser maps each row into a PicklistItem
 * through the column helpers, and ListAsync streams those records through LegacyParser with a
 * fixed filter. Picklists exposes two picklist ids parsed once, plus a frozen set holding both for
 * membership checks.
 */
using System.Collections.Frozen;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Legacy;

internal static class Picklists
{
    /// <summary>
    /// Parsed during type initialization; a malformed string makes Guid.Parse throw, which then
    /// fails every later use of Picklists.
    /// </summary>
    public static Guid CompanyIdStatus { get; } = Guid.Parse(a.al.rf());
    public static Guid PersonIdStatus { get; } = Guid.Parse(a.al.rg());
    /// <summary>
    /// Passing a null comparer gives default Guid equality.
    /// </summary>
    public static FrozenSet<Guid> ContactIdStatus { get; } = FrozenSet.ToFrozenSet([CompanyIdStatus, PersonIdStatus], null);
}

internal record PicklistItem : LegacyRecord<Guid>
{
    public required Guid PicklistId { get; init; }
    public required string? Subject { get; init; }
    public required string? Description { get; init; }
    public required Guid Created_By { get; init; }
    public required Guid Updated_By { get; init; }
    public required DateTime Created_At { get; init; }
    public required DateTime Updated_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    /// <summary>
    /// Each column helper receives an explicit column name, which overrides its default.
    /// </summary>
    private static PicklistItem Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.PicklistItemId(a.al.rb()),
        PicklistId = Context.PicklistId(a.al.qy()),
        Subject = Context.TryParseString(a.al.ng(), true),
        Description = Context.TryParseString(a.al.nh(), true),
        Created_At = Context.Created_At(a.al.mg()),
        Updated_At = Context.Updated_At(a.al.mh()),
        Created_By = Context.Created_By(a.al.mi()),
        Updated_By = Context.Updated_By(a.al.mj())
    };

    public static IAsyncEnumerable<PicklistItem> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Filter = a.al.rc();
        var Items = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Filter, Token: Token);
        return Items;
    }
}
