/*
 * GETs the configuration JSON document from the shard's second API host and returns the
 * deserialization task without awaiting it.
 */
namespace UniversalMigrator.Connectivity.CloudLex;

public class ConfigurationEndpoint : Endpoint<ConfigurationJson>
{
    public Task<ConfigurationJson?> GetAsync(CancellationToken Token = default)
    {
        string Uri = this.ApiClient.Shard.ApiHost2!.AbsoluteUri("day2Lib.json");

        return this.GetJsonAsync<ConfigurationJson>(this.ApiClient.DefaultSender, Uri, Token);
    }
}
