/*
 * Holds one version entry from a SharePoint REST version list, read with System.Text.Json, and
 * exposes its UniqueId as the string Id that IHasId needs.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Sharepoint.Endpoints;

/// <summary>
/// SharePoint REST *_api/web/.../Versions JSON element.
/// </summary>
public record VersionJson : JsonRecord, IHasId<string>
{
    /// <summary>
    /// The JSON field UniqueId maps to Id, and a missing field leaves it null.
    /// </summary>
    [JsonPropertyName("UniqueId")]
    public string? Id { get; init; }

    public DateTimeOffset? Created { get; init; }
    public DateTimeOffset? Modified { get; init; }
    /// <summary>
    /// Non-nullable, so if the field is missing this reads false and VersionId reads 0.
    /// </summary>
    public bool IsCurrentVersion { get; init; }
    public long VersionId { get; init; }
    public string? VersionLabel { get; init; }
    public LookupValueJson? Author { get; init; }
    public LookupValueJson? Editor { get; init; }
    public LookupValueJson? CheckedOutUserId { get; init; }
    public string? ParentUniqueId { get; init; }
    public string? DocConcurrencyNumber { get; init; }
    public string? StreamHash { get; init; }
}
