using Framework;

namespace UniversalMigrator.Tests.Folder;

/// <summary>
/// Keeps what is logged, with its exception.
/// </summary>
internal sealed class RunLog : ILogger
{
	public List<(LogLevel Level, Exception? Error, string Template)> Entries { get; } = [];

	public void Log(LogLevel Type, Exception? exception, string messageTemplate, params object?[] propertyValues)
	{
		lock (Entries)
			Entries.Add((Type, exception, messageTemplate));
	}

	public void Dispose()
	{
	}
}
