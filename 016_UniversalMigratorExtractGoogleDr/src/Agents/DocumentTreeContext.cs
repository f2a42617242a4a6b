/*
 * Holds an immutable snapshot of one position in a drive walk. It records the folder and object
 * path, the current drive, folder, file and version, the query with its args and hooks, and
 * several override strings. New positions are made as copies with `with`, and WithError derives a
 * copy whose Content carries an exception. ToString and PrintMembers give a custom text form that
 * lists every member, including the ones JSON skips.
 */
using System.Collections.Immutable;
using System.Text;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.Google;

namespace UniversalMigrator.Extract.GoogleDrive.Agents;

/// <summary>
/// The primary constructor parameter is re-declared as an init property so it can carry JsonIgnore
/// while still being settable in `with` copies.
/// </summary>
record DocumentTreeContext(ApiClient ApiClient)
    : DisplayRecord
{
    /// <summary>
    /// JsonIgnore keeps the client and the two delegates out of System.Text.Json output, and only
    /// those three members carry it.
    /// </summary>
    [JsonIgnore]
    public ApiClient ApiClient { get; init; } = ApiClient;
    [JsonIgnore]
    public Func<DriveEntryJson, bool>? Query_LocalFilter { get; init; }
    [JsonIgnore]
    public Func<DocumentTreeContext, DriveEntryJson, DocumentTreeContext>? Query_PrepareContext { get; init; }

    /// <summary>
    /// Every required member must be set in each object initializer, even to null or an empty
    /// string, or construction fails to compile.
    /// </summary>
    public required ImmutableArray<string> FolderPath { get; init; }
    public required ImmutableArray<object> ObjectPath { get; init; }
    public required object? Content { get; init; }

    public required SearchCriteria? Query { get; init; }
    public required ImmutableArray<ArgRequest>? Query_Args { get; init; }

    public required DriveJson? Drive { get; init; }
    public required DriveEntryJson? Folder { get; init; }
    public required DriveEntryJson? File { get; init; }
    public required DriveVersionJson? Version { get; init; }
    public required string Drive_Override_Id { get; init; }
    public required string File_Override_Extension { get; init; }
    public required string Version_Override_MimeType { get; init; }
    public required long? Version_DisplayOrder { get; init; }
    public required string Version_Override_DownloadId { get; init; }

    /// <summary>
    /// Produces text of the form "DocumentTreeContext { ApiClient = …, …,
    /// Version_Override_DownloadId = … }". PrintMembers always returns true, so the space before
    /// the closing brace is always added.
    /// </summary>
    public override string ToString()
    {
        StringBuilder text = new();
        text.Append(nameof(DocumentTreeContext));
        text.Append(" {");

        if (PrintMembers(text))
            text.Append(' ');

        text.Append('}');
        return text.ToString();
    }
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma is written only when the base record printed members of its own, which avoids
        // a leading separator.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        // Each value goes through StringBuilder.Append, so a null reference or a null long? prints
        // as empty text after " = ".
        builder.Append(nameof(ApiClient)); builder.Append(" = "); builder.Append(ApiClient); builder.Append(", ");
        builder.Append(nameof(Query_LocalFilter)); builder.Append(" = "); builder.Append(Query_LocalFilter); builder.Append(", ");
        builder.Append(nameof(Query_PrepareContext)); builder.Append(" = "); builder.Append(Query_PrepareContext); builder.Append(", ");
        builder.Append(nameof(FolderPath)); builder.Append(" = "); builder.Append(FolderPath); builder.Append(", ");
        builder.Append(nameof(ObjectPath)); builder.Append(" = "); builder.Append(ObjectPath); builder.Append(", ");
        builder.Append(nameof(Content)); builder.Append(" = "); builder.Append(Content); builder.Append(", ");
        builder.Append(nameof(Query)); builder.Append(" = "); builder.Append(Query); builder.Append(", ");
        builder.Append(nameof(Query_Args)); builder.Append(" = "); builder.Append(Query_Args); builder.Append(", ");
        builder.Append(nameof(Drive)); builder.Append(" = "); builder.Append(Drive); builder.Append(", ");
        builder.Append(nameof(Folder)); builder.Append(" = "); builder.Append(Folder); builder.Append(", ");
        builder.Append(nameof(File)); builder.Append(" = "); builder.Append(File); builder.Append(", ");
        builder.Append(nameof(Version)); builder.Append(" = "); builder.Append(Version); builder.Append(", ");
        builder.Append(nameof(Drive_Override_Id)); builder.Append(" = "); builder.Append(Drive_Override_Id); builder.Append(", ");
        builder.Append(nameof(File_Override_Extension)); builder.Append(" = "); builder.Append(File_Override_Extension); builder.Append(", ");
        builder.Append(nameof(Version_Override_MimeType)); builder.Append(" = "); builder.Append(Version_Override_MimeType); builder.Append(", ");
        builder.Append(nameof(Version_DisplayOrder)); builder.Append(" = "); builder.Append(Version_DisplayOrder); builder.Append(", ");
        // This is the last member, so it has no trailing separator.
        builder.Append(nameof(Version_Override_DownloadId)); builder.Append(" = "); builder.Append(Version_Override_DownloadId);

        return true;
    }
}

static class DocumentTreeContextExtensions
{
    /// <summary>
    /// Returns null when Error is null, so callers can use the result to tell whether an error
    /// occurred. Otherwise it returns a copy with only Content replaced by the exception, and the
    /// original is left unchanged.
    /// </summary>
    public static DocumentTreeContext? WithError(this DocumentTreeContext This, Exception? Error)
    {
        DocumentTreeContext? Result = null;

        if (Error != null)
        {
            Result = This with { Content = Error };
        }

        return Result;
    }
}
