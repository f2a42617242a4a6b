/*
 * Wraps an HTTP request sender in a RespectRateLimitsMessageSender and passes the original sender
 * as its Child; the wrapper is visible only inside this assembly.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.NetDocuments;

internal static class MessageSenderExtensions
{
    public static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> RespectRateLimits(this IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> This) => new RespectRateLimitsMessageSender(new RespectRateLimitsMessageSenderArgs
    {
        Child = This,
    });
}
