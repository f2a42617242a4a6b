#pragma warning disable CA1305 // Specify IFormatProvider

using System;
using System.Collections.Immutable;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.SalesForceBase;

/// <summary>
/// The login request and setting token data
/// </summary>
public record ApiClientBaseToken : DisplayRecord
{
    /// <summary>
    /// The API token
    /// </summary>
    public required string ApiToken { get; init; }

    /// <summary>
    /// The Aura token
    /// </summary>
    public string? AuraToken { get; init; }

    /// <summary>
    /// The Aura version
    /// </summary>
    public string? AuraVersion { get; init; }

    /// <summary>
    /// The my.salesforce.com sid token
    /// </summary>
    public string? MySidToken { get; init; }

    /// <summary>
    /// The lighting session id token
    /// </summary>
    public string? LightningSidToken { get; init; }

    /// <summary>
    /// The browser id.
    /// </summary>
    public string? BrowserId { get; init; }

    /// <summary>
    /// The cookies
    /// </summary>
    public ImmutableArray<Cookie>? Cookies { get; init; }

    /// <summary>
    /// Apply the lighting session id and optional sid cookies to the specified request
    /// </summary>
    /// <param name="Message">The HTTP request message</param>
    /// <param name="Token">The cancellation token</param>
    /// <returns>Returns the task.</returns>
    public async Task ApplyLightningSidTokenAsync(HttpRequestMessage Message, CancellationToken Token)
    {
        // The pattern copies the property into a non-null local, so the cookie value cannot be
        // null.
        if (LightningSidToken is { } Value)
        {
            // Only a non-null lightning session id is sent as the "sid" cookie. When it is null,
            // the request goes out unchanged, and any cookie already on it stays as it was.
            Message.AddCookie([("sid", Value)], true);
        }
    }

    /// <summary>
    /// Apply the browser id cookies to the specified request
    /// </summary>
    /// <param name="Message">The HTTP request message</param>
    /// <param name="Token">The cancellation token</param>
    /// <returns>Returns the task.</returns>
    public async Task ApplyBrowserIdAsync(HttpRequestMessage Message, CancellationToken Token)
    {
        // A blank browser id is skipped rather than sent, so no empty "BrowserId" cookie reaches
        // the server.
        if (BrowserId.IsNotBlank())
        {
            Message.AddCookie([("BrowserId", BrowserId)], true);
        }
    }
}
#pragma warning restore CA1305 // Specify IFormatProvider
