// Stands in for Box.Sdk.Gen's BoxSdkException, BoxApiException and ResponseInfo (Box.Sdk.Gen, not
// served): the error raised for a call that Box answered with an error status.
using System.Net;
using System.Text.Json;

namespace Box.Sdk.Gen;

public class BoxSdkException : Exception
{
	public BoxSdkException(string Message, Exception? InnerException = null) : base(Message, InnerException)
	{
	}
}

public class BoxApiException : BoxSdkException
{
	public ResponseInfo ResponseInfo { get; }

	public BoxApiException(string Message, ResponseInfo ResponseInfo) : base(Message)
	{
		this.ResponseInfo = ResponseInfo;
	}
}

/// <summary>
/// Box's error answer: the status, and the code and message of its JSON body
/// (e.g. {"type":"error","status":409,"code":"item_name_in_use",…}) with the body as sent.
/// </summary>
public class ResponseInfo
{
	public required int StatusCode { get; init; }

	public string? Code { get; init; }

	public string? Message { get; init; }

	public string? RequestId { get; init; }

	public string? RawBody { get; init; }

	internal static ResponseInfo From(HttpStatusCode Status, string? RawBody)
	{
		string? Code = null, Message = null, RequestId = null;

		try
		{
			if (!string.IsNullOrWhiteSpace(RawBody))
			{
				using var Document = JsonDocument.Parse(RawBody);
				if (Document.RootElement.ValueKind == JsonValueKind.Object)
				{
					Code = Text(Document.RootElement, "code");
					Message = Text(Document.RootElement, "message");
					RequestId = Text(Document.RootElement, "request_id");
				}
			}
		}
		catch (JsonException)
		{
		}

		return new() { StatusCode = (int)Status, Code = Code, Message = Message, RequestId = RequestId, RawBody = RawBody };
	}

	private static string? Text(JsonElement Element, string Name)
		=> Element.TryGetProperty(Name, out var Value) && Value.ValueKind == JsonValueKind.String ? Value.GetString() : null;
}
