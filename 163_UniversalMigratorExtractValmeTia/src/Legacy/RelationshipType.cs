/*
 * Reads tContactRelationshipType rows as RelationshipType records, each built by Parser from named
 * columns and streamed through ListAsync.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Legacy;

internal record RelationshipType : LegacyRecord<string>
{
    public required string Subject { get; init; }
    public required bool Enabled { get; init; }

    /// <summary>
    /// The debugger display shows the Subject and marks the record as enabled or disabled.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject).Status.IsEnabled(Enabled);

    /// <summary>
    /// Enabled inverts delStatus, so a row with delStatus true yields Enabled false; the ID and
    /// cRelTypeDescription columns fill Id and Subject.
    /// </summary>
    private static RelationshipType Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString("ID", SafeName: true),
        Enabled = !Context.TryParseBool("delStatus"),
        Subject = Context.TryParseString("cRelTypeDescription", SafeName: true)
    };

    public static IAsyncEnumerable<RelationshipType?> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => ConnectionString.ListAsync(ConnectionType, Parser, "SELECT * FROM tContactRelationshipType", Token);
}
