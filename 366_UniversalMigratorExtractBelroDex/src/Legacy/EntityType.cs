/*
 * Reads the legacy entytypen table into EntityType records, each holding an id and a subject text.
 * ListAsync selects just those two columns and hands the query, with Parser, to
 * LegacyParser.ListAsync, which returns the records as an async stream.
 */
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.BelroDex.Legacy;

record EntityType : LegacyRecord<long>
{
    public required string Subject { get; init; }
    
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    private static EntityType Parser(DataReaderParserContext Context)
        => new()
        {
            // Globaal IdField set
            Id = Context.RecordId(entitytype.Id),

            Subject = Context.Description(entitytype.Subject),

        };

    public static IAsyncEnumerable<EntityType> ListAsync(string ConnectionString,
                                                 DatabaseConnectionType ConnectionType,
                                                 CancellationToken Token = default)
    {
        // The omschrijving column is aliased as subject to match the Subject field that Parser
        // reads.
        string SelectQuery = $"""
                           SELECT id, omschrijving as subject FROM entytypen
                           """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SelectQuery, Token);
    }
};
