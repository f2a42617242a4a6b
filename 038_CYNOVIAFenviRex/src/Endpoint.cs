/*
 * Base for API endpoints: each holds its owning ApiClient and a path fragment, and GetJsonAsync
 * sends through that client and deserializes the response body with ApiClientSerializer.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Text.Json;

namespace CYNOVIA.FenviRex;

public abstract class Endpoint : DisplayClass
{
	public abstract string Fragment { get; }

	public required ApiClient ApiClient { get; init; }

	protected async Task<T> GetJsonAsync<T>(IHttpRequestMessageBuilder Message, CancellationToken Token)
	{
		var Result = await ApiClient.SendAsync(Message, Token);
		var Json = await Result.Content.ReadAsStringAsync(Token);
		var ret = ApiClientSerializer.Instance.Deserialize<T>(Json);
		return ret;
	}
}
