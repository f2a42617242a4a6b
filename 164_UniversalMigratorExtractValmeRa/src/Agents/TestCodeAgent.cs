/*
 * Acts as an extractor agent whose item source walks each configured access token, encrypts a
 * request body, fetches a license and its child database list from the license API, then yields no
 * items; any item that does arrive passes through conversion unchanged.
 */
using System.Collections.Immutable;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Persistability.Extensibility.Verticals;
namespace UniversalMigrator.Extract.ValmeRa.Agents;

internal class TestCodeAgent
    : QueryExtractorAgent<object,
                          Include_Any,
                          NoAgentArgs>
{
    public required Include_TestCode Include_TestCode { protected get; init; }
    public required Authorization_AccessTokens Authorization_AccessTokens { protected get; init; }

    protected override async IAsyncEnumerable<object>
        ConvertItemAsync(object Input,
                         QueryExtractorInputContext InputContext)
    {
        // Passes each input through as its single output, with no conversion.
        yield return Input;
    }

    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        // One client on the default shard is reused for every token.
        var api = new LicenseApiClient() { Shard = LicenseShards.Default };

        foreach (var EnHead in Authorization_AccessTokens.TryGetValues()!)
        {
            string SsHead = EsiSecurity.Decrypt(EnHead);

            // Call license API to fetch DB connection info
            string body   = TestCodeBody.Create();
            string SM     = EsiSecurity.Encrypt(body);

            LicenseJson license = await api.TryGetLicenseAsync(SM).DefaultAwait();
            api.GetMasterDbConnectionString(license);

            var dbs = await api.ListChildDbsAsync(license).ToListAsync().DefaultAwait();
            dbs.Equals(dbs);

            _ = api.GetMasterDbConnectionString(license);
            license = null;
        }

        // Ends the sequence empty: the loop above only makes API calls.
        yield break;
    }
}
