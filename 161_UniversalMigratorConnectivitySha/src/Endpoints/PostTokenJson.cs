/*
 * Record shape for a deserialized token response: a form digest value with its timeout in seconds,
 * plus site and web URLs.
 */
#nullable enable
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Sharepoint.Endpoints;

public record PostTokenJson : DisplayRecord
{
    public long FormDigestTimeoutSeconds { init; get; }

    public string FormDigestValue { init; get; }

    public string LibraryVersion { init; get; }

    public string SiteFullUrl { init; get; }

    public ImmutableArray<string>? SupportedSchemaVersions { init; get; }

    public string WebFullUrl { init; get; }
}
