/*
 * Adds an optional fixed set of HTTP status codes to the retry args.
 */
using System.Collections.Frozen;

namespace System.Net.Http;

public record RetryOnHttpStatusCodeArgs<TInput>
            : RetryHttpMessageSenderArgs<TInput, HttpResponseMessage>
{
    public FrozenSet<HttpStatusCode>? StatusCodes { get; init; }
}
