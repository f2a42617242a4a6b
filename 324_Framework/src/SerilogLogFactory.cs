/*
 * Base for Serilog-backed factories. Subclasses adjust the configuration, and Create builds it
 * into a SerilogLogger.
 */
namespace Framework;

public abstract class SerilogLogFactory:
	LogFactory
{
#region Methods
	/// <summary>
	/// Default configuration sets the minimum level to Information. Overrides should start from
	/// this base to keep that level.
	/// </summary>
	protected virtual Serilog.LoggerConfiguration CreateLoggerConfiguration(LogFactoryArgs Args) =>
		new Serilog.LoggerConfiguration().MinimumLevel.Information()
		;

	public override ILogger Create(LogFactoryArgs Args) => new SerilogLogger(CreateLoggerConfiguration(Args).CreateLogger());
#endregion
}
