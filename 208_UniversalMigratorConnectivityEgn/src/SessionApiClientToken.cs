/*
 * Completes a session token by adding the XSRF header to what the partial session token already
 * applies.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Egnyte;

namespace UniversalMigrator.Connectivity.Egnyte
{
    public record SessionApiClientToken : PartialSessionApiClientToken
    {
        public required string XsrfToken { get; init; }

        public override async Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token)
        {
            // The base token is applied first, and the XSRF header is added after it.
            await base.ApplyToAsync(Target, Token);
            Target.Headers.Add(ApiClientTokenNames.Header_XsrfToken, XsrfToken);
        }
    }
}
