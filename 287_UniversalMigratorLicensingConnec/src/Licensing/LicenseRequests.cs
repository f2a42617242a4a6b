using System.Security.Cryptography;
using System.Text;

namespace UniversalMigrator.Licensing;

public static class LicenseRequests
{
    /// <summary>
    /// The request of the user running the program. Its id comes from the SHA-256 of the user's
    /// domain and name, so it is the same on every run.
    /// </summary>
    public static LicenseRequest CurrentUser { get; } = new()
    {
        Id = new Guid(SHA256.HashData(Encoding.UTF8.GetBytes($@"{Environment.UserDomainName}\{Environment.UserName}".ToUpperInvariant())).AsSpan(0, 16)),
    };
}
