// Stands in for NetCoreForce.Client.ForceClient (not served here): the record create and update
// calls the tree makes, sent over HttpClient to the Salesforce REST API's sobjects resource.
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using NetCoreForce.Client.Models;

namespace NetCoreForce.Client;

/// <summary>
/// A Salesforce REST client bound to one instance, API version (e.g. "v64.0") and access token.
/// </summary>
public class ForceClient
{
	private static readonly HttpClient SharedClient = new HttpClient();

	private static readonly JsonSerializerOptions BodyOptions = new JsonSerializerOptions
	{
		DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
	};

	private readonly HttpClient _httpClient;

	public string InstanceUrl { get; }
	public string ApiVersion { get; }
	public string AccessToken { get; }

	public ForceClient(string instanceUrl, string apiVersion, string accessToken, HttpClient? httpClient = null)
	{
		InstanceUrl = instanceUrl;
		ApiVersion = apiVersion;
		AccessToken = accessToken;
		_httpClient = httpClient ?? SharedClient;
	}

	/// <summary>
	/// Creates one record: POST .../sobjects/{type}/ with the record as JSON (null members left out).
	/// </summary>
	public async Task<CreateResponse> CreateRecord<T>(string sObjectTypeName, T sObject)
	{
		using var response = await SendAsync(HttpMethod.Post, $"sobjects/{Uri.EscapeDataString(sObjectTypeName)}/", sObject).ConfigureAwait(false);
		var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
		return JsonSerializer.Deserialize<CreateResponse>(body) ?? new CreateResponse();
	}

	/// <summary>
	/// Updates one record: PATCH .../sobjects/{type}/{id} with the changed fields as JSON.
	/// </summary>
	public async Task UpdateRecord<T>(string sObjectTypeName, string objectId, T sObject)
	{
		using var response = await SendAsync(HttpMethod.Patch, $"sobjects/{Uri.EscapeDataString(sObjectTypeName)}/{Uri.EscapeDataString(objectId)}", sObject).ConfigureAwait(false);
	}

	private async Task<HttpResponseMessage> SendAsync<T>(HttpMethod method, string relativeUri, T body)
	{
		var request = new HttpRequestMessage(method, $"{InstanceUrl.TrimEnd('/')}/services/data/{ApiVersion}/{relativeUri}")
		{
			Content = new StringContent(JsonSerializer.Serialize(body, BodyOptions), Encoding.UTF8, "application/json"),
		};
		request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken);
		var response = await _httpClient.SendAsync(request).ConfigureAwait(false);
		if (!response.IsSuccessStatusCode)
		{
			var error = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
			response.Dispose();
			throw new HttpRequestException($"{method} {relativeUri} failed ({(int)response.StatusCode}): {error}", null, response.StatusCode);
		}
		return response;
	}
}
