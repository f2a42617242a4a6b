/*
 * Extension helpers that read sender args while tolerating null args. Missing values are replaced
 * by defaults: a fallback child sender, or Retry.DefaultDelays for the retry delays.
 */
using System.Collections.Immutable;

namespace System.Net.Http;

public static class HttpMessageSenderArgsExtensions
{
    public static IHttpRequestMessageSender<TInput, TOutput> GetChild<TInput, TOutput>(this DelegatingHttpMessageSenderArgs<TInput, TOutput>? This)
    {
        return This?.Child ?? HttpRequestMessageSenders.Throw<TInput, TOutput>();
    }

    public static ImmutableArray<TimeSpan> GetAttempts<TInput, TOutput>(this RetryHttpMessageSenderArgs<TInput, TOutput>? This)
    {
        return This?.Attempts ?? Retry.DefaultDelays;
    }
}
