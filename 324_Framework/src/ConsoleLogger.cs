/*
 * Creates a standalone logger that writes Information and higher events to both the debug output
 * and the console, wrapped in SerilogLogger.
 */
using Serilog;
using Serilog.Events;

namespace Framework;

public static class ConsoleLogger
{
    public static ILogger Create()
    {
        LoggerConfiguration loggerConfig = new LoggerConfiguration().MinimumLevel.Information()
        .WriteTo.Debug(outputTemplate: SerilogLoggerDefaults.OutputTemplate)
        .WriteTo.Console(outputTemplate: SerilogLoggerDefaults.OutputTemplate);
        
        return new SerilogLogger(loggerConfig.CreateLogger());
    }
}
