/*
 * Converts service account API client tokens to and from their CSV row form; the token agents save
 * tokens with ToCsv and load them back with ToToken, which can reject a row.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Common.Graph.Agents;

internal static class ApiClientTokenConversions
{
    public static ServiceAccountApiClientTokenCsv ToCsv(this ServiceAccountApiClientToken Token)
    {
        // Every exported row is marked enabled with no notes, and a missing authority host becomes
        // null rather than an empty string.
        return new ServiceAccountApiClientTokenCsv
        {
            Enabled = HumanCsvs.True,
            Notes = null,
            TenantId = Token.TenantId,
            ClientId = Token.ClientId,
            ClientSecret = Token.ClientSecret,
            AuthorityHost = Token.AuthorityHost?.ToString()
        };
    }

    public static ServiceAccountApiClientToken? ToToken(this ServiceAccountApiClientTokenCsv Input)
    {
        ServiceAccountApiClientToken? result = null;

        // Parse URI if present
        var AuthorityHost = Input.AuthorityHost
                                 .Parse()
                                 .AsUri()
                                 .TryGetValue();

        // A row becomes a token only when tenant, client and secret are all filled in and the
        // authority host is either blank or parsed into a URI. For example, a row with a non-blank
        // host that does not parse returns null rather than a token without a host.
        if (Input.TenantId.IsNotBlank() &&
            Input.ClientId.IsNotBlank() &&
            Input.ClientSecret.IsNotBlank() &&
            (Input.AuthorityHost.IsBlank() || AuthorityHost is not null))
        {
            result = new ServiceAccountApiClientToken
            {
                TenantId = Input.TenantId,
                ClientId = Input.ClientId,
                ClientSecret = Input.ClientSecret,
                AuthorityHost = AuthorityHost
            };
        }

        return result;
    }
}
