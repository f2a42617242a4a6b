/*
 * Library-level names for the rate-limit sender and its args; neither adds anything to the
 * RespectRateLimitsMessageSender3 types it inherits.
 */
using System.Diagnostics.DebuggerDisplays;
using System.Net.Http;

namespace CYNOVIA.Clio.Http.Message.Sender.RateLimits;

public record RespectRateLimitsMessageSenderArgs : RespectRateLimitsMessageSender3Args;

[DebuggerDisplay(Value = Default)]
public class RespectRateLimitsMessageSender(RespectRateLimitsMessageSenderArgs Args) : RespectRateLimitsMessageSender3(Args);
