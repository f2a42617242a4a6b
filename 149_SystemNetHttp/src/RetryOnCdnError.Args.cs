/*
 * Retry args for the CDN-error sender, with no extra settings.
 */
namespace System.Net.Http;

public record RetryOnCdnErrorArgs<TInput>
            : RetryHttpMessageSenderArgs<TInput, HttpResponseMessage>;
