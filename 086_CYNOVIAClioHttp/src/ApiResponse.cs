/*
 * Records that carry a reply's headers, either with the unread HttpResponseMessage or with a body
 * already read into a JSON type.
 */
using System.Diagnostics.DebuggerDisplays;
using System.Net.Http;

namespace CYNOVIA.Clio.Http;

[DebuggerDisplay(Value = Default)]
public record ApiResponse : DisplayRecord
{
	public ApiResponse(Headers.All Headers) => this.Headers = Headers;
	public Headers.All Headers { get; init; }
}

[DebuggerDisplay(Value = Default)]
public record RawApiResponse : ApiResponse
{
	/// <summary>
	/// Headers are read from the response before the message is stored, so both describe the same
	/// reply.
	/// </summary>
	public RawApiResponse(HttpResponseMessage Response) : base(new Headers.All(Response)) => Message = Response;
	public HttpResponseMessage? Message { get; init; }
}

[DebuggerDisplay(Value = Default)]
public record RawApiResponse<TExpectedResult> : RawApiResponse
{
	/// <summary>
	/// The type argument only labels the expected result; this record neither stores nor reads it.
	/// </summary>
	public RawApiResponse(HttpResponseMessage Response) : base(Response) { }
}

[DebuggerDisplay(Value = Default)]
public record JsonApiResponse<TJson> : ApiResponse where TJson : class
{
	public JsonApiResponse(Headers.All Headers, TJson Message) : base(Headers)
	{
		this.Headers = Headers;
		this.Message = Message;
	}

	public TJson? Message { get; init; }
}
