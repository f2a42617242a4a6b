/*
 * Turns an HTTP response into a typed JSON result or an ApiException. The body is read as a string
 * and parsed into a JsonDocument. The two TryDeserializeMessage helpers then check whether that
 * document is really a backend error. Only when no error message is found is the document
 * deserialized into TJson.
 */
using System.Net.Http;
using System.Net.Http.Message;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Galnonix;

public static class HttpRequestMessageSenderExtensions
{
	/// <summary>
	/// An object root counts as an error only when it has a string "statusMsg" property, for
	/// example {"statusMsg":"Denied"}.
	/// </summary>
	private static MessageJson TryDeserializeMessage(JsonDocument Content)
	{
		MessageJson Result = null;

		if (Content?.RootElement is { ValueKind: JsonValueKind.Object } Root && Root.TryGetProperty("statusMsg", out var Property) && Property.ValueKind is JsonValueKind.String)
		{
			Result = Content.TryDeserialize<MessageJson>();
		}

		return Result;
	}

	/// <summary>
	/// A bare JSON string such as "Not found" is an error unless the caller asked for a string
	/// result.
	/// </summary>
	private static MessageJson TryDeserializeMessage<TJson>(JsonDocument Content)
	{
		MessageJson Result = null;

		if (typeof(TJson) != typeof(string) && Content?.RootElement is { ValueKind: JsonValueKind.String } Root && Content.TryDeserialize<string>() is var Json && Json.IsNotBlank())
		{
			Result = new() { Message = Json };
		}

		return Result;
	}

	public static async Task<TJson> GetJsonAsync<TJson>(this HttpResponseMessage This, CancellationToken Token = default)
	{
		var Json = await This.Content.ReadAsStringAsync(Token);

		JsonDocument JsonDocument = null;
		MessageJson Message = null;

		try
		{
			// Parse failures are swallowed here and the raw text becomes the error message.
			JsonDocument = Json.Deserialize<JsonDocument>();
		}
		catch (Exception e)
		{
			e.Ignore();

			Message = new() { Message = Json }; // backend returned a status message instead of a valid JSON node...
		}

		// Object-shaped errors are checked before bare-string errors, and neither check runs once
		// a parse failure has already produced a message.
		Message ??= TryDeserializeMessage(JsonDocument) ?? TryDeserializeMessage<TJson>(JsonDocument); // if not, backend may have returned an error message as a valid JSON node, try to convert it to a standard error message.

		if (Message?.Message is { } Error)
		{
			throw new ApiException(Error);
		}

		TJson Result = default;

		try
		{
			Result = JsonDocument.Deserialize<TJson>();
		}
		catch (Exception e)
		{
			e.Ignore();

			throw;
		}

		// A body that deserializes to null, such as the literal null, is rejected instead of being
		// returned.
		return Result ?? throw new ArgumentNullException("JSON deserialize returned uninitialized object");
	}

	/// <summary>
	/// Sends the built request, then applies the same error detection and deserialization as above.
	/// </summary>
	public static async Task<TJson> GetJsonAsync<TJson>(this IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> This, IHttpRequestMessageBuilder Message)
		=> await (await This.SendAsync(Message)).GetJsonAsync<TJson>();
}
