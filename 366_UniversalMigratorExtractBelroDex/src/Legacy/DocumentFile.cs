/*
 * Reads legacy document rows into immutable DocumentFile records. ListAsync builds a query that
 * joins each document to its row in datums. It passes that query, with the private Parser, to
 * LegacyParser.ListAsync, which returns the records as an async stream. Parser maps the context's
 * columns onto the required properties.
 */
using System;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.BelroDex.Legacy;

record DocumentFile : LegacyRecord<long>
{
    public required long MatterId { get; init; }

    public required long UserId { get; init; }

    /// <summary>
    /// Unlike the other ids, this one is nullable because the parsed category id goes through
    /// ZeroIsNull before it is stored.
    /// </summary>
    public required long? DocumentCategoryId { get; init; }

    public required DateTime Date { get; init; }

    /// <summary>
    /// Filename
    /// </summary>
    public required string Name { get; init; }

    /// <summary>
    /// FullPath or Filename
    /// </summary>
    public required string FullPath { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);

    /// <summary>
    /// Date is built from two columns, the day and the time that the query aliases as
    /// document_date_day and document_date_time. FullPath accepts a null value from the row.
    /// </summary>
    private static DocumentFile Parser(DataReaderParserContext Context)
        => new()
        {
            // Globaal IdField set
            Id = Context.RecordId(document.Id),

            MatterId = Context.MatterId(document.MatterId),

            UserId = Context.EmployeeId(document.UserId),

            DocumentCategoryId = Context.TryParseLong(document.DocumentCategoryId).ZeroIsNull(),

            Name = Context.Description(document.Name),

            FullPath = Context.TryParseString(document.FullPath, AllowNull: true),

            Date = Context.CustomDateTime(document.DateDay, document.DateTime)
        };

    public static IAsyncEnumerable<DocumentFile> ListAsync(string ConnectionString,
                                                           DatabaseConnectionType ConnectionType,
                                                           CancellationToken Token = default)
    {
        // The inner join drops any document whose datum value has no matching id in datums.
        string SelectQuery = $"""
                           SELECT  d.*,
                                   dd.dagen_datum AS document_date_day,
                                   dd.tijdstip AS document_date_time
                           FROM    documents d INNER JOIN
                                   datums AS dd ON d.datum = dd.id
                           """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SelectQuery, Token);
    }
};
