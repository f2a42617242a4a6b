// Stands in for the request handling of MailChimp.Net.V3 (not served): GET requests to the Marketing
// API v3, signed with the OAuth token, read as snake-case JSON.
using System.Net.Http.Headers;
using System.Text.Json;
using MailChimp.Net.Core;

namespace MailChimp.Net.Logic;

internal sealed class ApiConnection(MailChimpOptions Options)
{
	private static readonly HttpClient Client = new();

	private static readonly JsonSerializerOptions Json = new()
	{
		PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower,
		PropertyNameCaseInsensitive = true,
	};

	/// <summary>Reads the resource at the path (relative to /3.0/); a failed status throws.</summary>
	public async Task<T> GetAsync<T>(string Path)
	{
		using var Document = await GetDocumentAsync(Path).ConfigureAwait(false);
		return Document.Deserialize<T>(Json)!;
	}

	/// <summary>
	/// Reads one page of a collection: the array the response holds under the collection's name
	/// (e.g. "lists", "members"); none gives an empty page.
	/// </summary>
	public async Task<IEnumerable<T>> GetAllAsync<T>(string Path, string Name, QueryableBaseRequest? Request)
	{
		using var Document = await GetDocumentAsync(Path + (Request ?? new QueryableBaseRequest()).ToQueryString()).ConfigureAwait(false);
		return Document.RootElement.TryGetProperty(Name, out var Items) && Items.ValueKind == JsonValueKind.Array
			? Items.Deserialize<List<T>>(Json)!
			: [];
	}

	private async Task<JsonDocument> GetDocumentAsync(string Path)
	{
		using var Request = new HttpRequestMessage(HttpMethod.Get, $"https://{Options.DataCenter}.api.mailchimp.com/3.0/{Path}");
		Request.Headers.Authorization = new AuthenticationHeaderValue("OAuth", Options.OauthToken);
		Request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

		using var Response = await Client.SendAsync(Request).ConfigureAwait(false);
		Response.EnsureSuccessStatusCode();

		await using var Stream = await Response.Content.ReadAsStreamAsync().ConfigureAwait(false);
		return await JsonDocument.ParseAsync(Stream).ConfigureAwait(false);
	}

	public static string Escape(string Value) => Uri.EscapeDataString(Value);
}
