/*
 * Extends the base Serilog configuration with a console sink that uses the shared output template.
 */
using Serilog;
using Serilog.Events;

namespace Framework;

public class ConsoleLogFactory : SerilogLogFactory
{
    protected override LoggerConfiguration CreateLoggerConfiguration(LogFactoryArgs Args)
    {
        return base.CreateLoggerConfiguration(Args).WriteTo.Console(outputTemplate: SerilogLoggerDefaults.OutputTemplate);
    }
}
