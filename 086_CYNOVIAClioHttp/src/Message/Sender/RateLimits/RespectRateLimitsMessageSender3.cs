/*
 * Throttles outgoing requests against a rate limit the server reports. SendAsync first waits in
 * GetReservationAsync for a slot, optionally stamps diagnostic headers, forwards to the inner
 * sender, and passes the response to UpdateHeadersAsync. It releases the slot afterwards, even
 * when sending fails. Requests_Remaining, Requests_InFlight and Local_Reset_At are shared by
 * concurrent calls. A slot is granted only while remaining minus in-flight minus the reserve stays
 * positive, and once the local reset time has passed the budget refills to Requests_Max.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using static System.StringComparison;
using static System.CancellationTokens;
using CYNOVIA.Clio.Http.Headers;

namespace CYNOVIA.Clio.Http.Message.Sender.RateLimits;

public class RespectRateLimitsMessageSender3 : DelegatingHttpMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage>
{
  private volatile int Requests_InFlight;
  private volatile int Requests_Min = 5;

  private volatile int Requests_Max = 50;
  private volatile int Requests_Pending;
  /// <summary>
  /// Starts at 50 whatever Args say, but the first reservation refills it from Requests_Max.
  /// </summary>
  private volatile int Requests_Remaining = 50;
  /// <summary>
  /// MinValue makes the first reservation refill the budget. MaxValue after a refill marks that no
  /// reset time is known until a response supplies one.
  /// </summary>
  private Box<DateTimeOffset> Local_Reset_At = DateTimeOffset.MinValue.AsVolatile();
  private Box<DateTimeOffset> Server_Reset_At = DateTimeOffset.MinValue.AsVolatile();
  private readonly object ReservationLock = new();
  private Boolean Append_Diagnostic_Headers = true;

  // The reserve never takes the whole limit, so at least one slot stays grantable per window.
  private int Effective_Min => Math.Max(0, Math.Min(Requests_Min, Requests_Max - 1));

  public RespectRateLimitsMessageSender3(RespectRateLimitsMessageSender3Args? Args) : base(Args)
  {
    Requests_Min = Args?.Requests_Min ?? Requests_Min;
    // This only seeds the limit; the Limit header of each response overwrites it.
    Requests_Max = Args?.Requests_Max_Initial ?? Requests_Max;
    Append_Diagnostic_Headers = Args?.Append_Diagnostic_Headers ?? Append_Diagnostic_Headers;
  }

  private async Task<int> ReleaseReservationAsync()
    => Interlocked.Decrement(ref Requests_InFlight);

  private async Task<int> GetReservationAsync(CancellationToken Token)
  {
    var ret = 0;

    try
    {
      Interlocked.Increment(ref Requests_Pending);

      while (Token.ShouldContinueOrThrow())
      {
        var reset_At = Local_Reset_At.Value;

        // This is an unlocked check. For example, with 50 remaining, 45 in flight and a reserve of
        // 5 the result is 0, so the call sleeps a second unless the reset time has passed.
        if (Requests_Remaining - Requests_InFlight - Effective_Min <= 0 && reset_At > DateTimeOffsets.Now)
        {
          await SafeDelay.DelayAsync(TimeSpans.OneSecond, Token);
        }
        else
          lock (ReservationLock)
          {
            // This compares the reset time read before taking the lock, so the refill follows that
            // snapshot.
            if (reset_At <= DateTimeOffset.Now)
            {
              Requests_Remaining = Requests_Max;
              Local_Reset_At.Value = DateTimeOffset.MaxValue;
            }

            // The slot count is checked again under the lock because other callers may have taken
            // slots since the unlocked check.
            if (Requests_Remaining - Requests_InFlight - Effective_Min > 0)
            {
              ret = Interlocked.Increment(ref Requests_InFlight);
              break;
            }
          }
      }
    }
    catch (Exception e) { e.Ignore(); throw; }
    finally { Interlocked.Decrement(ref Requests_Pending); }

    // Returns the in-flight count after this reservation; SendAsync ignores it.
    return ret;
  }

  private async Task UpdateHeadersAsync(HttpResponseMessage Input)
  {
    var headers = new All(Input);

    Requests_Max = headers.RateLimit.Limit ?? Requests_Max;

    // Timing is updated only when the response carries both the reset epoch and a server Date.
    if (headers.RateLimit.Reset is int r && headers.Response.ServerDate is DateTimeOffset sd)
    {
      var shard_reset_at = DateTimeOffset.FromUnixTimeSeconds(r);
      // Measures time until reset on the server's clock, so local clock skew does not matter. For
      // example, a reset at 12:00:30 against a server date of 12:00:00 gives 30 s, so the local
      // reset is now plus 31 s.
      var server_Offset = (shard_reset_at - sd);
      var local_reset_at = DateTimeOffset.Now + server_Offset + TimeSpans.OneSecond;

      // A new server window takes the reported remaining count. Within the same window the minimum
      // is kept, so a late response cannot raise the count.
      if (this.Server_Reset_At.Value != shard_reset_at)
      {
        this.Server_Reset_At.Value = shard_reset_at;
        this.Requests_Remaining = headers.RateLimit.Remaining ?? Requests_Remaining;
      }
      else
        this.Requests_Remaining = Math.Min(this.Requests_Remaining, headers.RateLimit.Remaining ?? Requests_Remaining);

      // The local reset only moves later, except that it replaces the MaxValue placeholder.
      if (local_reset_at > this.Local_Reset_At.Value || this.Local_Reset_At.Value == DateTimeOffset.MaxValue)
      {
        this.Local_Reset_At.Value = local_reset_at;
      }
    }
  }

  public override async Task<HttpResponseMessage> SendAsync(IHttpRequestMessageBuilder Message, CancellationToken Token)
  {
    await GetReservationAsync(Token);

    // The header values are a snapshot taken after the reservation and may be stale by the time
    // the request is sent.
    if (Append_Diagnostic_Headers)
      Message = Message.SetBuliderDiagnosticHeaders()
        .MessageHeaders("x-RateLimit-Date-ResetAt", Local_Reset_At.Value.Format().AsSortableExtended())
        .MessageHeaders("x-RateLimit-Requests-Max", Requests_Max.ToString())
        .MessageHeaders("x-RateLimit-Requests-Pending", Requests_Pending.ToString())
        .MessageHeaders("x-RateLimit-Requests-In-Flight", Requests_InFlight.ToString())
        .MessageHeaders("x-RateLimit-Requests-Remaining", Requests_Remaining.ToString());

    try
    {
      var ret = await base.SendAsync(Message, Token);

      // Rate-limit state is updated before the response is returned, so later reservations see it.
      await UpdateHeadersAsync(ret);

      return ret;
    }
    finally { await ReleaseReservationAsync(); }
  }
}
