/*
 * Holds optional redirect settings on top of the wrapped child sender.
 */
namespace System.Net.Http;

public record FollowRedirectMessageSenderArgs
            : DelegatingHttpMessageSenderArgs<IHttpRequestMessageBuilder, HttpResponseMessage>
{
    public int? MaxRedirects { get; init; }
    public Func<HttpResponseMessage, bool>? ShouldFollowRedirect { get; init; }
}
