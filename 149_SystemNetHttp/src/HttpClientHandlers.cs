/*
 * Creates or prepares a SocketsHttpHandler. ApplyDefaults sets the system proxy and a certificate
 * check only where none is already set, so settings the caller provided stay in place.
 */
using System.Security.Cryptography.X509Certificates;

namespace System.Net.Http;

public static class HttpClientHandlers
{
    public static SocketsHttpHandler Create()
    {
        var Output = new SocketsHttpHandler();

        ApplyDefaults(Output);

        return Output;
    }

    public static void ApplyDefaults(SocketsHttpHandler Target)
    {
        Target.Proxy ??= WebProxyFactory.SystemProxy;

        if (Target.SslOptions.RemoteCertificateValidationCallback is null)
            Target.SslOptions.RemoteCertificateValidationCallback = ValidateCertificate;
    }

    /// <summary>
    /// Accepts a server certificate only when the TLS policy reports no errors.
    /// </summary>
    static bool ValidateCertificate(object sender, X509Certificate? certificate, X509Chain? chain, Security.SslPolicyErrors sslPolicyErrors)
        => sslPolicyErrors == Security.SslPolicyErrors.None;
}
