using System.Collections.Immutable;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.ZenleVik;

namespace UniversalMigrator.Extract.ZenleVik.Agents;

/// <summary>
/// Contextual information about a document being extracted.
/// </summary>
record DocumentFileContext : DisplayRecord
{
    /// <summary>
    /// Client used to perform requests against the ZenleVik API.
    /// </summary>
    [JsonIgnore]
    public ApiClient ApiClient { get; init; }
    /// <summary>
    /// Creates a new documentfilecontext from the supplied apiclient.
    /// </summary>
    public DocumentFileContext(ApiClient ApiClient)
    {
        // The client is kept out of serialization by JsonIgnore, so a serialized context never
        // carries it; it also forms part of record equality.
        this.ApiClient = ApiClient;
    }
    /// <summary>
    /// The user who owns the document.
    /// </summary>
    public required UserJson User { get; init; }
    /// <summary>
    /// Identifier for the related user.
    /// </summary>
    public required long UserId { get; init; }
    /// <summary>
    /// The matter that contains the document.
    /// </summary>
    public required MatterJson Matter { get; init; }
    /// <summary>
    /// The folder that stores the document.
    /// </summary>
    public required DocumentFolderJson Folder { get; init; }
    /// <summary>
    /// The document metadata.
    /// </summary>
    public required DocumentFileJson Document { get; init; }
    /// <summary>
    /// The active version of the document.
    /// </summary>
    public required DocumentVersionJson? Version { get; init; }
    /// <summary>
    /// Names of the folders above the document within its matter.
    /// </summary>
    public required ImmutableArray<string> FolderPath { get; init; }
    /// <summary>
    /// Objects representing the recorded path from matter to document.
    /// </summary>
    public required ImmutableArray<object> ObjectPath { get; init; }
    /// <summary>
    /// The content for the document, or the error raised while obtaining it.
    /// </summary>
    public required object? Content { get; init; }
    /// <summary>
    /// The parent object issuing the request.
    /// </summary>
    public required object? Parent { get; init; }
    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Only the content's runtime type and the joined folder path feed the debugger display. A
        // null content adds a null type name, and an empty folder path joins to whatever JoinPath
        // yields for no segments.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Content?.GetType().GetFriendlyName())
            .Data.Add(FolderPath.JoinPath());
    }
}
