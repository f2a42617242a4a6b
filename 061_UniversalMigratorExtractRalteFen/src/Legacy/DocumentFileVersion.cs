using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Legacy;

/// <summary>Document file version</summary>
internal record DocumentFileVersion : LegacyBase {
    /// <summary>Document id</summary>
    public required string DocumentId { get; init; }

    /// <summary>Display order</summary>
    public required long DisplayOrder { get; init; }

    /// <summary>Content path</summary>
    public required string ContentPath { get; init; }

    /// <summary>Creation date</summary>
    public required DateTime? Created_At { get; init; }

    /// <summary>Creator id</summary>
    public required string Created_ById { get; init; }

    /// <summary>Last updater id</summary>
    public required string Updated_ById { get; init; }

    /// <summary>Returns the debugger view</summary>
    /// <param name="Builder">Debugger display builder</param>
    /// <returns>The output and the original builder</returns>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(ContentPath);

    /// <summary>Document file version parser</summary>
    /// <param name="Context">Parser context</param>
    /// <returns>The parsed instance</returns>
    private static DocumentFileVersion Parser(DataReaderParserContext Context) => new() {
        Id = Context.TryParseString("DocumentFileVersionID", true),
        DocumentId = Context.TryParseString("DocumentID", true),
        DisplayOrder = Context.TryParseLong("DisplayOrder"),
        ContentPath = Context.TryParseString("ContentPath", true),
        Created_At = Context.TryParseDateTime("CreatedDate").OldIsNull(),
        Created_ById = Context.TryParseString("CreatedByID", true),
        Updated_At = Context.UpdatedAt("ModifiedDate"),
        Updated_ById = Context.UpdatedById("ModifiedByID")
    };

    /// <summary>Lists the <see cref="DocumentFileVersion" /> instance from the requested <paramref name="ConnectionString" /></summary>
    /// <param name="ConnectionString">Connection string</param>
    /// <param name="ConnectionType">Connection type</param>
    /// <param name="Token">Cancellation token</param>
    /// <returns>The listed records</returns>
    public static IAsyncEnumerable<DocumentFileVersion> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        // Each alias must match the column name the parser reads; the source column
        // "CreatedByDate" is exposed as "CreatedDate" so the parser's name stays the same across
        // the folder and version queries.
        var SqlCommand = /*lang=sql*/"""
                                     SELECT DFV."DocumentFileVersionID" AS "DocumentFileVersionID",
                                            DFV."DocumentID"            AS "DocumentID",
                                            DFV."DisplayOrder"          AS "DisplayOrder",
                                            DFV."ContentPath"           AS "ContentPath",
                                            DFV."CreatedByDate"         AS "CreatedDate",
                                            DFV."CreatedByID"           AS "CreatedByID",
                                            DFV."ModifiedDate"          AS "ModifiedDate",
                                            DFV."ModifiedByID"          AS "ModifiedByID"
                                     FROM "DocumentFileVersion" AS DFV
                                     """;
        // The rows are streamed lazily, so no query runs until the caller enumerates, and Token is
        // honoured only during that enumeration.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlCommand, Token);
    }

    /// <summary>Returns a <see cref="string" /> that represents this instance.</summary>
    /// <returns>A <see cref="string" /> that represents this instance.</returns>
    public override string ToString() {
        // The output follows the compiler's record format with the type name written out, e.g.
        // "DocumentFileVersion { Id = 7, ... }". A record with nothing printed gives
        // "DocumentFileVersion { }".
        var Builder = new StringBuilder();
        Builder.Append("DocumentFileVersion");
        Builder.Append(" { ");
        // PrintMembers returns true only when it wrote at least one member, so the space before
        // the closing brace is added only then.
        if (this.PrintMembers(Builder))
            Builder.Append(' ');
        Builder.Append('}');
        return Builder.ToString();
    }
}
