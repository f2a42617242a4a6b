/*
 * Base for senders that wrap another sender: the child comes from the args at construction, and by
 * default each send is passed straight to it.
 */
namespace System.Net.Http;

public abstract class DelegatingHttpMessageSender<TInput, TOutput> : HttpRequestMessageSender<TInput, TOutput>
{
    public IHttpRequestMessageSender<TInput, TOutput> Child { get; }

    protected DelegatingHttpMessageSender(DelegatingHttpMessageSenderArgs<TInput, TOutput> Args)
    {
        // GetChild falls back to HttpRequestMessageSenders.Throw when the args or their Child are
        // null.
        Child = Args.GetChild();
    }

    public override async Task<TOutput> SendAsync(TInput Message, CancellationToken Token)
    {
        return await Child.SendAsync(Message, Token)
                          .DefaultAwait();
    }
}
