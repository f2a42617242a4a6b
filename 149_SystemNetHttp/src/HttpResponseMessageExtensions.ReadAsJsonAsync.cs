using System.Net.Http.Json;
using System.Text.Json;

namespace System.Net.Http;

public static class HttpResponseMessageJsonExtensions
{
	/// <summary>
	/// Reads the body as JSON with the serializer's options, whatever the status code, so an error
	/// body can be read as well; a JSON null gives default.
	/// </summary>
	public static Task<T?> ReadAsJsonAsync<T>(this HttpResponseMessage This, ConfiguredJsonSerializer Serializer, CancellationToken Token = default)
	{
		return This.Content.ReadFromJsonAsync<T>(Serializer.Options, Token);
	}
}
