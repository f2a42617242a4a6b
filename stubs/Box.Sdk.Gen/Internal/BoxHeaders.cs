// Stands in for the header parameters of Box.Sdk.Gen's calls (Box.Sdk.Gen, not served): the extra
// headers a call sends along.
namespace Box.Sdk.Gen.Internal;

public abstract class BoxHeaders
{
	public Dictionary<string, string?> ExtraHeaders { get; }

	protected BoxHeaders(Dictionary<string, string?>? ExtraHeaders)
	{
		this.ExtraHeaders = ExtraHeaders ?? new();
	}
}

internal static class HttpRequestMessageExtensions
{
	/// <summary>
	/// Adds the extra headers (those with a value) to the request.
	/// </summary>
	public static HttpRequestMessage With(this HttpRequestMessage This, BoxHeaders? Headers)
	{
		foreach (var (Name, Value) in Headers?.ExtraHeaders ?? [])
			if (Value is not null)
				This.Headers.TryAddWithoutValidation(Name, Value);
		return This;
	}

	public static HttpRequestMessage With(this HttpRequestMessage This, HttpContent Content)
	{
		This.Content = Content;
		return This;
	}
}
