/*
 * Models a document-category row with a Subject and a Type, and streams those rows through
 * LegacyParser.ListAsync using the Sql.DocumentCategories query and the static Parser.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

[Source<TrialWorksSourceDefinition, Documents>]
internal record DocumentCategory_DocCategories : LegacyRecord<long>
{
    public required string? Subject { get; init; }
    public required string? Type { get; init; }

    /// <summary>
    /// Adds Type to the builder's Type part and Subject to its Data part, after the base entries.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type
        .Add(Type).Data.Add(Subject);

    /// <summary>
    /// Each column is looked up by the property name that nameof gives.
    /// </summary>
    private static DocumentCategory_DocCategories Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(nameof(Id)),
        Subject = Context.TryParseString(nameof(Subject)),
        Type = Context.TryParseString(nameof(Type))
    };

    public static new IAsyncEnumerable<DocumentCategory_DocCategories> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
        LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql.DocumentCategories, Token);
}
