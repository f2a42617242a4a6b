/*
 * Creates an Information-level Serilog logger that writes to the given TextWriter using the shared
 * output template.
 */
namespace Framework;

using Serilog;

public static class TextWriterLogger
{
#region Methods
	public static ILogger Create(TextWriter Target)
	{
		var logger = new LoggerConfiguration()
		                  .MinimumLevel.Information()
		                  .WriteTo.TextWriter(Target, outputTemplate: SerilogLoggerDefaults.OutputTemplate)
		                  .CreateLogger();
		// Disposing the returned logger disposes the Serilog logger it wraps.
		return new SerilogLogger(logger);
	}
#endregion
}
