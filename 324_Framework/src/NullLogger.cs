/*
 * Discards every log entry and holds nothing to release. Create returns a new instance each call.
 */
namespace Framework;

public sealed class NullLogger:
	ILogger
{
#region Methods
	public static NullLogger Create() => new();

	public void Dispose()
	{ }

	public void Log(LogLevel Type, Exception? exception, string messageTemplate, params object?[] propertyValues)
	{ }
#endregion
}
