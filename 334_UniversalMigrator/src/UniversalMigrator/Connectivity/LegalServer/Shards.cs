/*
 * Parses user input into a shard by trying the raw text, then the text with the HTTPS scheme, then
 * that form plus the domain constant.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

public static class Shards
{
    public static Shard? TryParse(string Input)
    {
        foreach (string s in new[] { Input, LegalServerConstants.HttpsScheme + Input, LegalServerConstants.HttpsScheme + Input + "." + LegalServerConstants.OmniCellDomain })
        {
            // The form that only adds the scheme is accepted only if its host has a dot. For input
            // "acme", that form is skipped and the domain-suffixed form is tried.
            if (Uri.TryCreate(s, UriKind.Absolute, out Uri? uri) && (s != LegalServerConstants.HttpsScheme + Input || uri.Host.Contains('.')))
            {
                return new Shard { Name = s, ApiHost = ShardHosts.CreateHttps(uri.Host), };
            }
        }
        return null;
    }
}
