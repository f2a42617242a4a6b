/*
 * Reads each row of the legacy communicationdocuments table as a record that joins one
 * communication to one document. ListAsync aliases the three columns to the property names, which
 * the private Parser reads back through nameof. __CustomParser.ListAsync then returns the parsed
 * records as an async sequence.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal record CommunicationRelatedDocument : LegacyRecord<long>
{
    public required long CommunicationId { get; init; }

    public required long DocumentId { get; init; }

    /// <summary>
    /// Adds nothing beyond the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base
        .GetDebuggerDisplayBuilder(Builder);

    private static CommunicationRelatedDocument Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(nameof(Id)),
        CommunicationId = Context.TryParseLong(nameof(CommunicationId)),
        DocumentId = Context.TryParseLong(nameof(DocumentId))
    };

    public static IAsyncEnumerable<CommunicationRelatedDocument> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query has no WHERE or DISTINCT, so every link row is returned, including repeated
        // communication and document pairs.
        var genericQuery = @"SELECT [communicationdocuments].[communicationdocumentsseq] AS [" + nameof(Id) + @"],
       [communicationdocuments].[communicationseq] AS [" + nameof(CommunicationId) + @"],
       [communicationdocuments].[documentseq] AS [" + nameof(DocumentId) + @"]
FROM [communicationdocuments]";
        return __CustomParser.ListAsync(ConnectionString, ConnectionType, Parser, genericQuery, Token);
    }
}
