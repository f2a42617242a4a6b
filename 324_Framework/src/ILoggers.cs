/*
 * Static shortcuts returning a console logger, a TextWriter-backed logger or a do-nothing logger,
 * each typed as ILogger.
 */
namespace Framework;

public static class ILoggers
{
	public static ILogger Console() => ConsoleLogger.Create();

	public static ILogger TextWriter(TextWriter Target) => TextWriterLogger.Create(Target);

	public static ILogger Null() => NullLogger.Create();
}
