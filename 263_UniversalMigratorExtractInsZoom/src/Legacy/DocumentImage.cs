/*
 * Lists document image rows from the legacy database. Parser builds each record from the current
 * row and splits the folder path column into its segments. LegacyParser streams these records, and
 * ListAsync deduplicates them. Each record carries the contact, image tag, file name and path, and
 * audit fields.
 */
using InsZoom.Migrator;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.InsZoom.Legacy;

internal record DocumentImage : LegacyBase<string?>
{
    public required string? Contact_Id { get; init; }
    public required ImmutableArray<string> FolderPath { get; init; }
    public required string? ImageTag { get; init; }
    public required string? FileName { get; init; }
    public required string? FilePath { get; init; }

    /// <summary>
    /// The debugger text shows the file name, then the contact id and folder path as labelled
    /// postfix values.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(FileName)
        .Postfix.AddExpression(Contact_Id, nameof(Contact_Id))
        .Postfix.AddExpression(FolderPath, nameof(FolderPath));

    private static DocumentImage Parser(DataReaderParserContext Context)
    {
        // The contact id is read once and used both as the record's Id and as Contact_Id, so every
        // image of one contact shares the same Id.
        string? contact_id = Context.ContactId();

        return new()
        {
            Id = contact_id,
            Contact_Id = contact_id,
            ImageTag = Context.TryParseString(Queries.DocumentImage.ImageTag!, true),
            FilePath = Context.TryParseString(Queries.DocumentImage.FilePath!, true),
            FolderPath = Context.TryParseString(Queries.DocumentImage.FolderPath!, true)
                .SplitPath(StringSplitOptions.RemoveEmptyEntries)
                .ToImmutableArray(),
            FileName = Context.TryParseString(Queries.DocumentImage.FileName!, true),
            Created_At = Context.Created_At(),
            Created_By = Context.Created_By(),
            Updated_At = Context.Updated_At(),
            Updated_By = Context.Updated_By(),
        };
    }

    public static IAsyncEnumerable<DocumentImage> ListAsync(string? ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string query = Queries.DocumentImage.GetAll;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token)
            .Distinct();
    }
}
