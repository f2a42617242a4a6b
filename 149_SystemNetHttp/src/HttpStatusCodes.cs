using System.Collections.Frozen;
using System.Net;
using System.Net.Http;


namespace System.Net.Http;


/// <summary>
/// Non-standard listing of errors from CDNs
/// </summary>
public static class HttpStatusCodes
{
	/// <summary>
	/// Unknown error - specific to Cloudflare.
	/// </summary>
	public static HttpStatusCode UnknownError { get; } = (HttpStatusCode)520;

	/// <summary>
	/// Server timed out - specific to Cloudflare.
	/// </summary>
	public static HttpStatusCode Timeout { get; } = (HttpStatusCode)524;

	/// <summary>
	/// Temporary error codes.
	/// </summary>
	public static FrozenSet<HttpStatusCode> TemporaryErrors { get; } =
		new[]
		{
			System.Net.HttpStatusCode.BadRequest,
			System.Net.HttpStatusCode.Unauthorized,
			System.Net.HttpStatusCode.RequestTimeout,
			System.Net.HttpStatusCode.TooManyRequests,
			System.Net.HttpStatusCode.InternalServerError,
			System.Net.HttpStatusCode.BadGateway,
			System.Net.HttpStatusCode.ServiceUnavailable,
			System.Net.HttpStatusCode.GatewayTimeout,
			System.Net.HttpStatusCode.InsufficientStorage,
			Timeout,
		}.ToFrozenSet();
}
