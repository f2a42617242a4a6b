/*
 * Holds the CrmOwinAuth session cookie value and puts it on outgoing HTTP traffic, either in a
 * handler's cookie container scoped to the shard host or directly on a single request.
 */
using System.Net;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public record ApiClientToken : DisplayRecord
{
    public required string CrmOwinAuth { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Status.IsValid(CrmOwinAuth.IsNotBlank());
    }

    /// <summary>
    /// Keys compare case-insensitively.
    /// </summary>
    public IDictionary<string, string> ToDictionary()
    {
        return new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
        {
            [ApiClientTokenNames.CrmOwinAuth] = CrmOwinAuth
        };
    }

    public void ApplyTo(Shard Shard, SocketsHttpHandler Handler)
    {
        // Handler.CookieContainer must be non-null and Shard.HostName non-empty, because
        // CookieContainer.Add rejects a cookie with no domain; Secure limits the cookie to HTTPS
        // requests.
        Handler.CookieContainer.Add(new Cookie()
        {
            Domain = Shard.HostName,
            Secure = true,
            Name = ApiClientTokenNames.CrmOwinAuth,
            Value = CrmOwinAuth
        });
    }

    public void ApplyTo(HttpRequestMessage Input)
    {
        Input.AddCookie(ToDictionary(), true);
    }
}
