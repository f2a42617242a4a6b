using System.Net.Http.Json;
using System.Text.Json;

namespace System.Net.Http;

public static class HttpContentJsonExtensions
{
	/// <summary>
	/// Reads the content as JSON with the serializer's options (the default serializer when none is
	/// given); a JSON null gives default.
	/// </summary>
	public static Task<T?> ReadAsJsonAsync<T>(this HttpContent This, ConfiguredJsonSerializer? Serializer = null, CancellationToken Token = default)
	{
		return This.ReadFromJsonAsync<T>((Serializer ?? ConfiguredJsonSerializers.Default).Options, Token);
	}
}
