/*
 * Forwards the request to the child and then reads the whole response body into memory before
 * returning it.
 */
namespace System.Net.Http;

public class FullyBufferResponseContentMessageSender<TInput> : DelegatingHttpMessageSender<TInput, HttpResponseMessage>
{
    public FullyBufferResponseContentMessageSender(FullyBufferResponseContentMessageSenderArgs<TInput> Args)
            : base(Args)
    {
    }

    public override async Task<HttpResponseMessage> SendAsync(TInput Message, CancellationToken Token)
    {
        HttpResponseMessage ret = await base.SendAsync(Message, Token)
                                            .DefaultAwait();

        // Buffering happens after the child returns, so a failed read surfaces from this call and
        // the caller gets content that can be read more than once.
        await ret.Content.LoadIntoBufferAsync(Token).DefaultAwait();

        return ret;
    }
}
