/*
 * Reads every row of the legacy ITEMDOCS table and turns each into an immutable DocumentFile
 * record. ListAsync passes its SQL and the private Parser to LegacyParser.ListAsync, which calls
 * Parser once per result row. Each record is keyed by the pair of item id and location id, so rows
 * that share ITEM_ID but differ in LOCN_ID stay distinct.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

// ReSharper disable InconsistentNaming

namespace UniversalMigrator.Extract.Needles.Legacy;

public record DocumentFile : LegacyRecord<(long ItemId, long LocationId)>, IEquatable<DocumentFile>
{
    public required long ItemId { get; init; }

    public required long LocationId { get; init; }

    public required long MatterId { get; init; }

    public required string File_Path { get; init; }

    public required long? File_Type { get; init; }

    public required string DocumentCategoryId { get; init; }

    public required ImmutableArray<byte> Content { get; init; }

    public required string Original_Path { get; init; }

    public required string Notes { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Adds both stored paths to what the base display shows, so the debugger shows where the
        // file is stored and the path it came from.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add([this.File_Path, this.Original_Path]);
    }

    private static DocumentFile Parser(DataReaderParserContext Context)
    {
        // Both key parts are read once and reused for the composite Id and the separate
        // properties, so the two can never disagree.
        long itemId = Context.TryParseLong("ITEM_ID");
        long locationId = Context.TryParseLong("LOCN_ID");
        // For Content, ToArray yields a fresh array that nothing else holds, so AsImmutableArray
        // can wrap it without copying it a second time; the trailing ! on the string reads only
        // quiets the compiler and adds no runtime check.
        return new()
        {
            Id = (itemId, locationId),
            ItemId = itemId,
            LocationId = locationId,
            MatterId = Context.TryParseLong("FILE_ID"),
            File_Path = Context.TryParseString("FILE_PATH", TransformSpace: true) !,
            File_Type = Context.TryParseLong("FILE_TYPE").ZeroIsNull(),
            Original_Path = Context.TryParseString("ASIS_PATH", TransformSpace: true) !,
            DocumentCategoryId = Context.TryParseString("DOCCAT_ID", TransformSpace: true) !,
            Content = ImmutableCollectionsMarshal.AsImmutableArray(Context.TryParseBytes("FILE").ToArray()),
            Notes = Context.TryParseString("NOTES", TransformSpace: true) !,
        };
    }

    public static IAsyncEnumerable<DocumentFile> ListAsync
    (
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        // There is no WHERE clause, so every document row is returned together with its full FILE
        // content.
        string sql =
            """
            SELECT
                ITEM_ID,
                LOCN_ID,
                FILE_ID,
                FILE_PATH,
                FILE_TYPE,
                DOCCAT_ID,
                FILE,
                ASIS_PATH,
                NOTES
            FROM
                ITEMDOCS
           
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
