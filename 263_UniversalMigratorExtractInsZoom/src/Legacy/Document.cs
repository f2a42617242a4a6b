/*
 * Lists document rows from the legacy database. ListAsync hands the stored query and Parser to
 * LegacyParser, which maps each row to a Document holding its contact, matter and folder, file
 * name, path, description and size, plus audit fields. The resulting stream is then deduplicated
 * before it reaches the caller.
 */
using InsZoom.Migrator;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.InsZoom.Legacy;

internal record Document : LegacyBase<string?>
{
    public required string Contact_Id { get; init; }
    public required string Matter_Id { get; init; }
    public required string? Folder_Id { get; init; }
    public required string? Description { get; init; }
    public required string? FileName { get; init; }
    public required string? FilePath { get; init; }
    public required long? FileSizeKb { get; init; }

    /// <summary>
    /// The debugger text shows the file name as data, followed by the contact and folder ids as
    /// labelled postfix values.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(FileName)
        .Postfix.AddExpression(Contact_Id, nameof(Contact_Id))
        .Postfix.AddExpression(Folder_Id, nameof(Folder_Id));

    /// <summary>
    /// Id comes from the document's own id column rather than the contact id, so several documents
    /// of one contact remain different records.
    /// </summary>
    private static Document Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseString(Queries.Document.Id!, true),
            Contact_Id = Context.ContactId(),
            Matter_Id = Context.MatterId(),
            Description = Context.TryParseString(Queries.Document.Description!, true),
            FileSizeKb = Context.TryParseLong(Queries.Document.FileSize),
            FilePath = Context.TryParseString(Queries.Document.FilePath!, true),
            Folder_Id = Context.TryParseString(Queries.Document.Folder_Id, true),
            FileName = Context.TryParseString(Queries.Document.FileName!, true),
            Created_At = Context.Created_At(),
            Created_By = Context.Created_By(),
            Updated_At = Context.Updated_At(),
            Updated_By = Context.Updated_By(),
        };

    public static IAsyncEnumerable<Document> ListAsync(string? ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string query = Queries.Document.GetAll;
        // Distinct compares whole records by their generated value equality, so two rows collapse
        // into one only when every property matches, including the audit fields set in the base.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token)
            .Distinct();
    }
}
