/*
 * Wraps a sender in a rate-limit-aware sender. The original sender becomes the child that actually
 * sends, and the optional limits and diagnostic flag go into the args record.
 */
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using CYNOVIA.Clio.Http.Message.Sender.RateLimits;

namespace CYNOVIA.Clio.Http.Message;

public static class MessageSenderExtensions
{
	/// <summary>
	/// Null arguments are copied into the args unchanged.
	/// </summary>
	public static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> RespectRateLimits(this IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> This, int? Requests_Min = default, int? Requests_Max_Initial = default, bool? Append_Diagnostic_Headers = default) => new RespectRateLimitsMessageSender(new()
	{
		Child = This,

		Requests_Min = Requests_Min,
		Requests_Max_Initial = Requests_Max_Initial,

		Append_Diagnostic_Headers = Append_Diagnostic_Headers
	});
}
