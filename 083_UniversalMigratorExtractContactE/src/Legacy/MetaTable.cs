/*
 * Reads every row of the legacy Meta table into MetaTable records and turns the numeric MetaType
 * into a MetaGroup through MetaGroups.Parse. ListAsync gives the query and Parser to
 * LegacyParser.ListAsync.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ContactEase.Legacy;

/// <summary>
/// Represents an entry of the meta table.
/// </summary>
internal record MetaTable : LegacyRecord<long>
{
    private static MetaTable Parser(DataReaderParserContext Context)
    {
        // An unrecognised MetaType code becomes MetaGroup.Unknown. ParentID passes through
        // DefaultIsNull(0) before it is stored in the nullable ParentId.
        return new MetaTable
        {
            Id = Context.TryParseLong("RowId"),
            UniqueId = Context.TryParseString("UniqueID"),
            MetaType = MetaGroups.Parse(Context.TryParseLong("MetaType")),
            ParentId = Context.TryParseLong("ParentID").DefaultIsNull(0),
            Subject = Context.TryParseString("Subject"),
            OwnerId = Context.TryParseString("OwnerId"),
            Flag = Context.TryParseLong("Flag"),
        };
    }

    public static IAsyncEnumerable<MetaTable> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // There is no WHERE clause, so every Meta row is returned. The column names here must
        // match those that Parser reads.
        const string Query = """
                    SELECT RowId, UniqueID, MetaType, ParentID, Subject, OwnerId, Flag
                    FROM Meta;
                    """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }

    /// <summary>
    /// Shows MetaType in the type slot and Subject as data, and adds ParentId as a postfix
    /// expression labelled "Port".
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(MetaType).Data.Add(Subject).Postfix.AddExpression(ParentId, "Port");

    public required string? UniqueId { get; init; }
    public required MetaGroup MetaType { get; init; }
    public required long? ParentId { get; init; }
    public required string? Subject { get; init; }
    public required string? OwnerId { get; init; }
    public required long Flag { get; init; }
}
