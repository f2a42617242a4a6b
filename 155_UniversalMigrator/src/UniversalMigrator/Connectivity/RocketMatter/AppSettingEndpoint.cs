/*
 * Fetches firm settings, such as the firm time zone, by posting with no body to the firm-features
 * route and unwrapping the response's data.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public record AppSettingJson : DisplayRecord
{
    public string FirmTimeZone
    {
        get => field;
        init;
    }
}

public record AppSettingItemResponseJson : ItemResponseJson<AppSettingJson>
{
    /// <summary>
    /// The response carries its payload under the "Features" key, so this override reads Data from
    /// that key.
    /// </summary>
    [JsonPropertyName("Features")]
    public override AppSettingJson Data
    {
        get => field;
        init;
    }
}

public class AppSettingEndpoint : Endpoint
{
    public async Task<AppSettingJson?> GetAsync(bool? ThrowOnException = null, CancellationToken Token = default)
    {
        var URI = "/GetFirmFeatures";
        object? Content = null;
        var Response = await ApiClient.SendResponseAsync<AppSettingItemResponseJson>(HttpMethod.Post, URI, Content, ThrowOnException, Token);
        return Response?.Data;
    }
}
