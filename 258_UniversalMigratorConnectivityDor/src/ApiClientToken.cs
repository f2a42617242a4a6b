using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// An access token.
/// </summary>
public record ApiClientToken : DisplayRecord
{
    /// <summary>
    /// The access token itself.
    /// </summary>
    public required string AccessToken { get; init; }

    /// <summary>
    /// An internal identifier for the user.
    /// </summary>
    public required string UserId { get; init; }

    /// <summary>
    /// An internal identifier for the firm.
    /// </summary>
    public required string FirmId { get; init; }

    /// <summary>
    /// An internal identifier for the device.
    /// </summary>
    public required string DeviceId { get; init; }

    /// <summary>
    /// An access token for refreshing the token.
    /// </summary>
    public required string RefreshToken { get; init; }

    /// <summary>
    /// When the access token expires
    /// </summary>
    public required DateTimeOffset? Expires_At { get; init; }

    /// <summary>
    /// Whether or not this access token can be refreshed after expiration.
    /// </summary>
    /// <returns></returns>
    public bool CanRefresh() => this.RefreshToken.IsNotBlank() && this.DeviceId.IsNotBlank();

    /// <summary>
    /// Builds the debugger display for this class.
    /// </summary>
    /// <param name="Builder"></param>
    /// <returns></returns>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(Expires_At, "Expires At");
}

/// <summary>
/// A collection of ways to produce an ApiClientToken.
/// </summary>
public static class ApiClientTokens
{
    /// <summary>
    /// Produce an ApiClientToken from the relevant parts of a Bearer.
    /// </summary>
    /// <param name="Bearer"></param>
    /// <param name="DeviceId"></param>
    /// <param name="RefreshToken"></param>
    /// <returns></returns>
    public static ApiClientToken FromBearer(string Bearer, string DeviceId = null, string RefreshToken = null)
    {
        ApiClientToken ret = default;

        string UserId = null;
        string FirmId = null;
        DateTimeOffset? At = null;

        try
        {
            // The bearer prefix is removed case-insensitively anywhere in the string, so the
            // stored AccessToken is the raw token without it.
            Bearer = Bearer?.Replace(ApiClient.Strings.Bearer, ApiClient.Strings.Empty, StringComparison.InvariantCultureIgnoreCase);
            // The bearer is split on dots and the second segment is taken, which is the payload
            // part of a JWT; a bearer with fewer than two non-empty segments leaves nothing to
            // decode and ends in the catch.
            var Bytes = Base64Encoding.DecodeStringAsBytes((Bearer!).SplitDot(StringSplitOptions.RemoveEmptyEntries).Skip(1).Coalesce());
            var Json = Encoding.UTF8.GetString(Bytes);
            var Object = ConfiguredJsonSerializers.Default.Deserialize<Dictionary<string, object>>(Json);

            UserId = Object.TryGetValue(ApiClient.Strings.Id)?.ToString();
            FirmId = Object.TryGetValue(ApiClient.Strings.RoName)?.ToString();

            var Expires_At = Object.TryGetValue(ApiClient.Strings.ExpirationTime)?.ToString();
            if (Expires_At is not default(string) and not null)
            {
                // The expiry claim is read as Unix seconds; for example 1700000000 becomes
                // 2023-11-14 22:13:20 UTC, then shifted to local time.
                if (Expires_At.Parse().AsLong().TryGetValue() is long TheSeconds)
                {
                    At = DateTimeOffset.FromUnixTimeSeconds(TheSeconds).ToLocalTime();
                }
            }
        }
        catch (Exception Eek)
        {
            // Decode or parse failures are ignored; whatever claims were read before the failure
            // are kept, and the checks below decide the result.
            Eek.Ignore();
        }

        // A token is produced only when the user and firm claims were both found; a missing or
        // unparsable expiry still yields a token with Expires_At null.
        if (Bearer.IsNotBlank() && UserId.IsNotBlank() && FirmId.IsNotBlank())
        {
            ret = new ApiClientToken
            {
                AccessToken = Bearer,
                FirmId = FirmId,
                UserId = UserId,
                DeviceId = DeviceId,
                RefreshToken = RefreshToken,
                Expires_At = At,
            };
        }

        return ret;
    }
}

/// <summary>
/// A collection of names of well-known tokens.
/// </summary>
public static class ApiClientTokenNames
{
    /// <summary>
    /// The name of the refresh token.
    /// </summary>
    public static string RefreshToken { get; } = "XSRF-REFRESH-TOKEN";

    /// <summary>
    /// The name of the device identifier.
    /// </summary>
    public static string DeviceId { get; } = "device_id";

    /// <summary>
    /// The names of the cookies of the refresh token.
    /// </summary>
    public static System.Collections.Immutable.ImmutableHashSet<string> Cookies { get; } = new[] { RefreshToken, }.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);
}
