using System.Net.Http.Message.Modifiers;
using System.Net.Mime;
using System.Text.Json;

namespace System.Net.Http;

/// <summary>
/// Builds requests step by step: each call returns a new builder with one more step, and the
/// builder it was called on stays as it was, so a shared base builder can be extended freely.
/// </summary>
public static class HttpRequestMessageBuilderExtensions
{
	/// <summary>
	/// Appends a step; steps run in the order they were added, so a later step may overwrite what an
	/// earlier one set.
	/// </summary>
	public static IHttpRequestMessageBuilder Add(this IHttpRequestMessageBuilder This, IHttpRequestMessageBuilder Value) => This switch
	{
		HttpRequestMessageBuilder Builder => Builder with { Actions = Builder.Actions.Add(Value) },
		_ => new HttpRequestMessageBuilder { Actions = [This, Value] },
	};

	/// <summary>
	/// Runs every step on a new message.
	/// </summary>
	public static async Task<HttpRequestMessage> ToMessageAsync(this IHttpRequestMessageBuilder This, CancellationToken Token = default)
	{
		var Message = new HttpRequestMessage();
		await This.ModifyAsync(Message, Token).DefaultAwait();
		return Message;
	}

	public static IHttpRequestMessageBuilder HttpMethod(this IHttpRequestMessageBuilder This, HttpMethod Method, bool? Enabled = null) => This.Add(new SetHttpMethodMessageModifier(Method, Enabled));

	public static IHttpRequestMessageBuilder HttpGet(this IHttpRequestMessageBuilder This) => This.HttpMethod(Http.HttpMethod.Get);

	public static IHttpRequestMessageBuilder HttpPost(this IHttpRequestMessageBuilder This) => This.HttpMethod(Http.HttpMethod.Post);

	public static IHttpRequestMessageBuilder HttpPut(this IHttpRequestMessageBuilder This) => This.HttpMethod(Http.HttpMethod.Put);

	public static IHttpRequestMessageBuilder HttpPatch(this IHttpRequestMessageBuilder This) => This.HttpMethod(Http.HttpMethod.Patch);

	public static IHttpRequestMessageBuilder HttpDelete(this IHttpRequestMessageBuilder This) => This.HttpMethod(Http.HttpMethod.Delete);

	public static IHttpRequestMessageBuilder Uri(this IHttpRequestMessageBuilder This, Uri Value) => This.Add(new SetUriMessageModifier(Value));

	public static IHttpRequestMessageBuilder Uri(this IHttpRequestMessageBuilder This, UriBuilder Value) => This.Add(new SetUriMessageModifier(Value));

	public static IHttpRequestMessageBuilder Uri(this IHttpRequestMessageBuilder This, string Value) => This.Add(new SetUriMessageModifier(Value));

	/// <summary>
	/// Sets headers on the message; by default earlier values of the same names are replaced.
	/// </summary>
	public static IHttpRequestMessageBuilder MessageHeaders(this IHttpRequestMessageBuilder This, IEnumerable<KeyValuePair<string, string>> Headers) => This.Add(new SetStaticMessageHeadersModifier(Headers));

	/// <inheritdoc cref="MessageHeaders(IHttpRequestMessageBuilder, IEnumerable{KeyValuePair{string, string}})"/>
	public static IHttpRequestMessageBuilder MessageHeaders(this IHttpRequestMessageBuilder This, params IEnumerable<(string Name, string Value)> Headers) => This.MessageHeaders(Headers.ToKeyValuePairs());

	/// <inheritdoc cref="MessageHeaders(IHttpRequestMessageBuilder, IEnumerable{KeyValuePair{string, string}})"/>
	public static IHttpRequestMessageBuilder MessageHeaders(this IHttpRequestMessageBuilder This, string Name, string Value) => This.Add(new SetStaticMessageHeadersModifier(Name, Value));

	/// <summary>
	/// As <see cref="MessageHeaders(IHttpRequestMessageBuilder, string, string)"/>, left out of the
	/// message when Enabled is false.
	/// </summary>
	public static IHttpRequestMessageBuilder MessageHeaders(this IHttpRequestMessageBuilder This, string Name, string Value, bool? Enabled) => This.Add(new SetStaticMessageHeadersModifier(Name, Value, Enabled: Enabled));

	/// <summary>
	/// Sets headers on the content, so a content step must come first.
	/// </summary>
	public static IHttpRequestMessageBuilder ContentHeaders(this IHttpRequestMessageBuilder This, IEnumerable<KeyValuePair<string, string>> Headers) => This.Add(new SetStaticContentHeadersModifier(Headers));

	/// <summary>
	/// Sets the content type, so a content step must come first.
	/// </summary>
	public static IHttpRequestMessageBuilder ContentType(this IHttpRequestMessageBuilder This, string Value) => This.Add(new SetContentTypeHeaderModifier(Value));

	/// <summary>
	/// Replaces the Accept header with the media type, "*/*" (anything) when none is named.
	/// </summary>
	public static IHttpRequestMessageBuilder Accept(this IHttpRequestMessageBuilder This, string Value = "*/*") => This.Add(new SetAcceptHeaderModifier([Value]));

	/// <summary>
	/// Adds JSON to the media types accepted.
	/// </summary>
	public static IHttpRequestMessageBuilder AcceptJson(this IHttpRequestMessageBuilder This) => This.Add(new SetAcceptHeaderModifier([MediaTypeNames.Application.Json], RemoveFirst: false));

	/// <summary>
	/// Accepts JSON and nothing else.
	/// </summary>
	public static IHttpRequestMessageBuilder AcceptOnlyJson(this IHttpRequestMessageBuilder This) => This.Add(new SetAcceptHeaderModifier([MediaTypeNames.Application.Json], RemoveFirst: true));

	/// <summary>
	/// Sets the User-Agent header, <see cref="UserAgents.Default"/> when none is named.
	/// </summary>
	public static IHttpRequestMessageBuilder UserAgent(this IHttpRequestMessageBuilder This, string? Value = null) => This.MessageHeaders(HttpRequestHeaderNames.UserAgent, Value ?? UserAgents.Default);

	public static IHttpRequestMessageBuilder Referrer(this IHttpRequestMessageBuilder This, string? Value = null) => This.Add(new SetReferrerHeaderModifier(Value));

	/// <summary>
	/// Marks the request as sent by a page script, as some sites expect.
	/// </summary>
	public static IHttpRequestMessageBuilder RequestedWithXmlHttpRequest(this IHttpRequestMessageBuilder This) => This.MessageHeaders("X-Requested-With", "XMLHttpRequest");

	/// <summary>
	/// Adds a cookie. With acceptAfterDecode (the server URL-decodes the value) name and value are
	/// URL-encoded; otherwise they are sent as they are.
	/// </summary>
	public static IHttpRequestMessageBuilder Cookie(this IHttpRequestMessageBuilder This, string Name, string Value, bool acceptAfterDecode = false) => This.Cookie([KeyValuePair.Create(Name, Value)], acceptAfterDecode);

	/// <inheritdoc cref="Cookie(IHttpRequestMessageBuilder, string, string, bool)"/>
	public static IHttpRequestMessageBuilder Cookie(this IHttpRequestMessageBuilder This, IEnumerable<KeyValuePair<string, string>> Values, bool acceptAfterDecode = false) => This.Add(new AddCookieModifier(Values, acceptAfterDecode));

	/// <inheritdoc cref="Cookie(IHttpRequestMessageBuilder, string, string, bool)"/>
	public static IHttpRequestMessageBuilder Cookie(this IHttpRequestMessageBuilder This, IEnumerable<(string Name, string Value)> Values, bool acceptAfterDecode = false) => This.Cookie(Values.ToKeyValuePairs(), acceptAfterDecode);

	/// <summary>
	/// Runs the callback on each message, e.g. to set a token that may change between requests.
	/// </summary>
	public static IHttpRequestMessageBuilder ActionAuthorization(this IHttpRequestMessageBuilder This, Func<HttpRequestMessage, CancellationToken, Task> Action) => This.Action(Action);

	/// <summary>
	/// Runs the callback on each message as it is built.
	/// </summary>
	public static IHttpRequestMessageBuilder Action(this IHttpRequestMessageBuilder This, Func<HttpRequestMessage, CancellationToken, Task> Action) => This.Add(new CustomActionMessageModifier(Action));

	public static IHttpRequestMessageBuilder BearerAuthorization(this IHttpRequestMessageBuilder This, string Value) => This.Add(new SetAuthorizationBearerMessageModifier(Value));

	/// <summary>
	/// Sends "Basic " and the value, which must already be the encoded credentials.
	/// </summary>
	public static IHttpRequestMessageBuilder BasicAuthorization(this IHttpRequestMessageBuilder This, string Value) => This.Add(new SetAuthorizationBasicMessageModifier(Value));

	public static IHttpRequestMessageBuilder OAuthAuthorization(this IHttpRequestMessageBuilder This, string Value) => This.Add(new SetAuthorizationOAuthMessageModifier(Value));

	/// <summary>
	/// Sends the value as the whole Authorization header.
	/// </summary>
	public static IHttpRequestMessageBuilder HeaderAuthorization(this IHttpRequestMessageBuilder This, string Value) => This.Add(new SetAuthorizationHeaderMessageModifier(Value));

	/// <summary>
	/// Sends the value as JSON, written by the serializer (<see cref="ConfiguredJsonSerializers.Default"/> when none is named).
	/// </summary>
	public static IHttpRequestMessageBuilder JsonContent(this IHttpRequestMessageBuilder This, object Content, ConfiguredJsonSerializer? Serializer = null) => This.Add(new SetJsonContentMessageModifier(Content, Serializer));

	public static IHttpRequestMessageBuilder FormContent(this IHttpRequestMessageBuilder This, IEnumerable<KeyValuePair<string, string>> Content) => This.Add(new SetFormContentMessageModifier(Content));

	/// <inheritdoc cref="FormContent(IHttpRequestMessageBuilder, IEnumerable{KeyValuePair{string, string}})"/>
	public static IHttpRequestMessageBuilder FormContent(this IHttpRequestMessageBuilder This, params IEnumerable<(string Key, string Value)> Content) => This.FormContent(Content.ToKeyValuePairs());

	public static IHttpRequestMessageBuilder MultiPartContent(this IHttpRequestMessageBuilder This, IEnumerable<KeyValuePair<string, string>> Content) => This.Add(new SetMultiPartFormContentMessageModifier(Content));

	/// <summary>
	/// The callback fills a new form for each message.
	/// </summary>
	public static IHttpRequestMessageBuilder MultiPartContent(this IHttpRequestMessageBuilder This, Action<MultipartFormDataContent> Content) => This.Add(new SetMultiPartFormContentMessageModifier(Content));

	/// <summary>
	/// The factory gives the whole form, called for each message.
	/// </summary>
	public static IHttpRequestMessageBuilder MultiPartContent(this IHttpRequestMessageBuilder This, Func<MultipartFormDataContent> Content) => This.Add(new SetMultiPartFormContentMessageModifier(Content));

	public static IHttpRequestMessageBuilder StringContent(this IHttpRequestMessageBuilder This, string Content) => This.Add(new SetStringContentMessageModifier(Content));

	public static IHttpRequestMessageBuilder BinaryContent(this IHttpRequestMessageBuilder This, ArraySegment<byte> Content) => This.Add(new SetBinaryContentMessageModifier(Content));

	/// <summary>
	/// The callback must open a new stream for each message.
	/// </summary>
	public static IHttpRequestMessageBuilder StreamContent(this IHttpRequestMessageBuilder This, Func<Stream> Content) => This.Add(new SetStreamContentMessageModifier(Content));

	/// <summary>
	/// Stamps each message with the time it is built.
	/// </summary>
	public static IHttpRequestMessageBuilder SetBuliderDiagnosticHeaders(this IHttpRequestMessageBuilder This) => This.Add(new SetBuiltAtDiagnosticHeaderModifier());
}
