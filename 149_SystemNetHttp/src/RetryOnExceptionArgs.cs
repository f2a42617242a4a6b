/*
 * Adds an optional per-exception callback to the retry args.
 */
namespace System.Net.Http;

public record RetryOnExceptionArgs<TInput, TOutput>
            : RetryHttpMessageSenderArgs<TInput, TOutput>
{
    public Func<Exception, bool?>? IsExceptionTerminal { get; init; }
}
