/*
 * Sends a request through the child and then keeps following the response's Location header,
 * rebuilding the request for each new target. It stops when the redirect limit is reached, a
 * response has no absolute Location, or the predicate declines. The last response is returned.
 */
namespace System.Net.Http;

public class FollowRedirectMessageSender : DelegatingHttpMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage>
{
    public int MaxRedirects { get; }

    public Func<HttpResponseMessage, bool> ShouldFollowRedirect { get; }

    public FollowRedirectMessageSender(FollowRedirectMessageSenderArgs Args)
            : base(Args)
    {
        // Without a configured limit, at most 50 extra requests are made.
        MaxRedirects = Args?.MaxRedirects ?? 50;
        ShouldFollowRedirect = Args?.ShouldFollowRedirect ?? ShouldFollowRedirect_Default;
    }

    private static bool ShouldFollowRedirect_Default(HttpResponseMessage Response)
    {
        bool ret = false;

        if (Response.StatusCode.IsRedirect())
        {
            ret = true;
        }

        return ret;
    }

    public override async Task<HttpResponseMessage> SendAsync(IHttpRequestMessageBuilder Message, CancellationToken Token)
    {
        HttpResponseMessage Output = await base.SendAsync(Message, Token)
                                               .DefaultAwait();

        int Count = 0;

        while (true)
        {
            // The limit counts follow-up requests, so MaxRedirects of 0 returns the first response
            // unchanged.
            if (Count >= MaxRedirects)
            {
                break;
            }

            // Responses without a Location Uri end the loop, whatever their status.
            if (Output.Headers.Location is not Uri Url)
            {
                break;
            }

            if (!ShouldFollowRedirect(Output))
            {
                break;
            }

            // The follow-up is always built from the original builder, not from the previous
            // redirect's request.
            IHttpRequestMessageBuilder NewMessage = Message.Uri(Url);

            Output = await base.SendAsync(NewMessage, Token)
                               .DefaultAwait();

            Count++;
        }

        return Output;
    }
}
