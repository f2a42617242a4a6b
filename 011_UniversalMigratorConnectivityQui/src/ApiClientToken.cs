/*
 * An immutable record holding an OAuth token pair, its token type, and the absolute times at which
 * each token expires.
 */
using System;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record ApiClientToken : DisplayRecord
{
    public string? Type { get; init; }

    public string? AccessToken { get; init; }

    public DateTimeOffset? AccessToken_ExpiresAt { get; init; }

    public string? Refresh_Token { get; init; }

    public DateTimeOffset? RefreshToken_ExpiresAt { get; init; }
}
