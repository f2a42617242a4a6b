/*
 * Holds one captured log event: its level, creation time, optional message and exception, shown
 * through a debugger proxy.
 */
using System.Diagnostics;

using Serilog.Events;

namespace Framework;

[DebuggerTypeProxy(typeof(DebuggerProxy))]
public record ActionLoggerEntry : DisplayRecord
{
    public Exception? Exception { get; init; }
    public string Level         { get; init; }
    public DateTimeOffset Created_At { get; init; }
    public string? Message      { get; init; }
}
