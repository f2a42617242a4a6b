// Stands in for Box.Sdk.Gen.Managers IMetadataTemplatesManager and its parameters (Box.Sdk.Gen, not
// served): GET /metadata_templates/enterprise and /metadata_templates/global of Box's REST API.
using Box.Sdk.Gen.Internal;
using Box.Sdk.Gen.Schemas;
using static Box.Sdk.Gen.Internal.BoxNetwork;

namespace Box.Sdk.Gen.Managers;

public interface IMetadataTemplatesManager
{
	Task<MetadataTemplates> GetEnterpriseMetadataTemplatesAsync(GetEnterpriseMetadataTemplatesQueryParams? queryParams = default, GetEnterpriseMetadataTemplatesHeaders? headers = default, CancellationToken cancellationToken = default);

	Task<MetadataTemplates> GetGlobalMetadataTemplatesAsync(GetGlobalMetadataTemplatesQueryParams? queryParams = default, GetGlobalMetadataTemplatesHeaders? headers = default, CancellationToken cancellationToken = default);
}

internal sealed class MetadataTemplatesManager(BoxNetwork Network) : IMetadataTemplatesManager
{
	public Task<MetadataTemplates> GetEnterpriseMetadataTemplatesAsync(GetEnterpriseMetadataTemplatesQueryParams? queryParams = default, GetEnterpriseMetadataTemplatesHeaders? headers = default, CancellationToken cancellationToken = default)
		=> Network.SendAsync<MetadataTemplates>(() => new HttpRequestMessage(HttpMethod.Get, Url(ApiUrl, "/metadata_templates/enterprise",
			("marker", queryParams?.Marker),
			("limit", queryParams?.Limit?.ToString()))).With(headers), cancellationToken);

	public Task<MetadataTemplates> GetGlobalMetadataTemplatesAsync(GetGlobalMetadataTemplatesQueryParams? queryParams = default, GetGlobalMetadataTemplatesHeaders? headers = default, CancellationToken cancellationToken = default)
		=> Network.SendAsync<MetadataTemplates>(() => new HttpRequestMessage(HttpMethod.Get, Url(ApiUrl, "/metadata_templates/global",
			("marker", queryParams?.Marker),
			("limit", queryParams?.Limit?.ToString()))).With(headers), cancellationToken);
}

public class GetEnterpriseMetadataTemplatesQueryParams
{
	public string? Marker { get; init; }

	public long? Limit { get; init; }
}

public class GetEnterpriseMetadataTemplatesHeaders(Dictionary<string, string?>? extraHeaders = default) : BoxHeaders(extraHeaders);

public class GetGlobalMetadataTemplatesQueryParams
{
	public string? Marker { get; init; }

	public long? Limit { get; init; }
}

public class GetGlobalMetadataTemplatesHeaders(Dictionary<string, string?>? extraHeaders = default) : BoxHeaders(extraHeaders);
