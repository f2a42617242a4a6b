/*
 * Record holding the same item, path and direct-parent data as its sibling contexts, plus the
 * document's parent and an optional API client passed in through the constructor.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal record DocumentFileAgentContext3 : DisplayRecord
{
    /// <summary>
    /// JsonIgnore keeps the client out of serialized output, so only the data members are written.
    /// </summary>
    [JsonIgnore]
    public ApiClient? ApiClient { get; init; }

    /// <summary>
    /// The parameter shares the property's name, so this is needed to assign the property. The
    /// constructor does not set the required members, so callers must still set them all in an
    /// initializer.
    /// </summary>
    public DocumentFileAgentContext3(ApiClient? ApiClient)
    {
        this.ApiClient = ApiClient;
    }

    public required string DocumentParentId { get; init; }

    public required string DocumentParentType { get; init; }

    public required string DirectParentId { get; init; }

    public required ContentFolderType DirectParentType { get; init; }

    public required ImmutableArray<ContentJson> Path { get; init; }

    public required ImmutableArray<string> PathNames { get; init; }

    public required ContentJson Item { get; init; }
}
