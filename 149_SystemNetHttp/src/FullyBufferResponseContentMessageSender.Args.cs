/*
 * Carries only the child sender for the buffering wrapper.
 */
namespace System.Net.Http;

public record FullyBufferResponseContentMessageSenderArgs<TInput>
            : DelegatingHttpMessageSenderArgs<TInput, HttpResponseMessage>;
