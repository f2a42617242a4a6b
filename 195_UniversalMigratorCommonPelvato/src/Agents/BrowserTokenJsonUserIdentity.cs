/*
 * Describes a user identity taken from a browser token as JSON, plus a nested custom block. Both
 * records derive from DisplayRecord.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Agents;

internal record BrowserTokenJsonUserIdentity : DisplayRecord
{
    /// <summary>
    /// Region and AuthToken are non-nullable but not required, so a new instance can still leave
    /// them unset.
    /// </summary>
    public string Region { get; init; }
    public string AuthToken { get; init; }
    public string? Username { get; init; }
    public long? TokenIssuedAt { get; init; }
    public long? TokenExpiresAt { get; init; }
    public long? BrowserTimeAtTokenIssue { get; init; }
    public string? UserId { get; init; }
    public string? AccountId { get; init; }
    public string? ProductTier { get; init; }
    public string? OwningCompany { get; init; }
    /// <summary>
    /// Unlike the nullable fields around it, this flag defaults to false when not supplied.
    /// </summary>
    public bool IsMissingProductClaim { get; init; }
    public string? Provider { get; init; }
    /// <summary>
    /// Optional nested block that is null when absent.
    /// </summary>
    public BrowserTokenJsonUserIdentityCustom? Custom { get; init; }
}

internal record BrowserTokenJsonUserIdentityCustom : DisplayRecord
{
    public string Region { get; init; }
    public string? Id { get; init; }
    public string? Access { get; init; }
    public string? DeviceKey { get; init; }
}
