/*
 * Builds status events through one private Create. Create writes the message to the given logger
 * at the caller's level, then returns an event that carries the kind and message. The two public
 * factories differ only in the kind they pass. Each event stamps its own creation time.
 */
namespace Framework.Core;

/// <summary>
/// The status events that agents yield as they go, each also written to the log.
/// </summary>
public static class StatusEvents
{
	public static StatusEvent ProcessStarted(ILogger Logger, LogLevel Level, string Message) => Create(Logger, Level, StatusEventKind.ProcessStarted, Message);

	public static StatusEvent ProcessSucceeded(ILogger Logger, LogLevel Level, string Message) => Create(Logger, Level, StatusEventKind.ProcessSucceeded, Message);

	private static StatusEvent Create(ILogger Logger, LogLevel Level, StatusEventKind Kind, string Message)
	{
		// The message is logged before the event exists, so it reaches the log even if the caller
		// drops the event.
		Logger.Log(Level, Message);

		return new()
		{
			Kind = Kind,
			Message = Message,
		};
	}
}

public enum StatusEventKind
{
	ProcessStarted,
	ProcessSucceeded,
}

public record StatusEvent : DisplayRecord
{
	public required StatusEventKind Kind { get; init; }

	public required string Message { get; init; }

	/// <summary>
	/// Taken as local time with offset when the record is initialised, just after the log call in
	/// Create.
	/// </summary>
	public DateTimeOffset Created_At { get; init; } = DateTimeOffset.Now;

	/// <summary>
	/// The debugger shows the kind as the type part and the message as the data part.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Kind).Data.Add(Message);
}
