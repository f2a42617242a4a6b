/*
 * Extends the base Serilog configuration with a debug-output sink that uses the shared output
 * template.
 */
using Serilog;
using Serilog.Events;

namespace Framework;

public class DebugLogFactory : SerilogLogFactory
{
    protected override LoggerConfiguration CreateLoggerConfiguration(LogFactoryArgs Args)
    {
        return base.CreateLoggerConfiguration(Args).WriteTo.Debug(outputTemplate: SerilogLoggerDefaults.OutputTemplate);
    }
}
