using Serilog;
using Serilog.Core;
using Serilog.Events;

namespace Framework;

public static class ActionLogger
{
    /// <summary>
    /// Hands every event of Information and above to the action as an <see cref="ActionLoggerEntry"/>,
    /// its message rendered, e.g. to keep the log of a run for its callers.
    /// </summary>
    public static ILogger Create(Action<ActionLoggerEntry> Action)
    {
        var logger = new LoggerConfiguration()
                          .MinimumLevel.Information()
                          .WriteTo.Sink(new ActionSink(Action))
                          .CreateLogger();
        return new SerilogLogger(logger);
    }

    private sealed class ActionSink(Action<ActionLoggerEntry> Action) : ILogEventSink
    {
        public void Emit(LogEvent Event) => Action(new ActionLoggerEntry
        {
            Exception = Event.Exception,
            Level = $"{Event.Level}",
            Created_At = Event.Timestamp,
            Message = Event.RenderMessage(),
        });
    }
}
