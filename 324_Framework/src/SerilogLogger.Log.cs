namespace Framework;

using Serilog.Events;

public partial class SerilogLogger
{
#region Methods
	/// <summary>
	/// Writes through the Serilog logger at the matching level. A LogLevel value outside the six
	/// listed ones throws NotImplementedException, as in ILogger.
	/// </summary>
	public void Log(LogLevel Type, Exception? exception, string messageTemplate, params object?[] propertyValues)
	{
		var Level = Type switch
		{
			LogLevel.Verbose     => LogEventLevel.Verbose,
			LogLevel.Debug       => LogEventLevel.Debug,
			LogLevel.Information => LogEventLevel.Information,
			LogLevel.Warning     => LogEventLevel.Warning,
			LogLevel.Error       => LogEventLevel.Error,
			LogLevel.Fatal       => LogEventLevel.Fatal,
			_                    => throw new NotImplementedException(),
		};
		Logger.Write(Level, exception, messageTemplate, propertyValues);
	}
#endregion
}
