/*
 * Classifies a response as a CDN block page from its status code, the product name in its Server
 * header and, for Cloudflare, a challenge header. IsCdnError is true when either the CloudFront or
 * the Cloudflare check matches.
 */
using Microsoft.Extensions.Primitives;

namespace System.Net.Http;

public static class CdnDetection
{
    public static bool IsCdnError(this HttpResponseMessage Input)
        => Input.IsCloudFrontError() || Input.IsCloudFlareError();

    public static bool IsCloudFrontError(this HttpResponseMessage Input)
        => Input.StatusCode == HttpStatusCode.Forbidden
        && Input.Headers.Server.Any(x => CloudFront.ServerName.Equals(x.Product?.Name));

    public static bool IsCloudFlareError(this HttpResponseMessage Input)
    {
        var Output = false;
        var First = Input.StatusCode is HttpStatusCode.Forbidden or HttpStatusCode.TooManyRequests;
        var Second = Input.Headers.Server.Any(x => CloudFlare.ServerName.Equals(x.Product?.Name));
        var Third = Input.Headers.TryGetValue(CloudFlare.StartChallengeHeader).AsText().Equals(CloudFlare.StartChallengeHeaderValue);

        // All three conditions must hold. For example, a 429 from a server named CloudFlare
        // returns false unless cf-mitigated equals challenge.
        if (First && Second && Third)
            Output = true;

        return Output;
    }
}

public static class CloudFront
{
    public static RegionalizedString ServerName { get; } = "CloudFront".AsText();
}

public static class CloudFlare
{
    public static RegionalizedString ServerName { get; } = "CloudFlare".AsText();
    public static string StartChallengeHeader { get; } = "cf-mitigated";
    public static string StartChallengeHeaderValue { get; } = "challenge";
}
