/*
 * Optional settings for the rate-limit sender. A null value keeps the sender's default: a reserve
 * of 5, an initial max of 50, and diagnostic headers on.
 */
using System;
using System.Net.Http;
using static System.StringComparison;
using static System.CancellationTokens;
using CYNOVIA.Clio.Http.Headers;

namespace CYNOVIA.Clio.Http.Message.Sender.RateLimits;

public record RespectRateLimitsMessageSender3Args : DelegatingHttpMessageSenderArgs<IHttpRequestMessageBuilder, HttpResponseMessage>
{
  public int? Requests_Min { get; init; }
  public int? Requests_Max_Initial { get; init; }
  public bool? Append_Diagnostic_Headers { get; init; }
}
