/*
 * A Serilog factory that also sends entries at Information and above to Application Insights. Each
 * logger gets its own newly created telemetry client, with the logger name as the operation name.
 */
namespace Framework;

using Framework.Telemetry;
using Serilog;

public class TelemetryLogFactory: SerilogLogFactory
{
#region Constructor
	public TelemetryLogFactory(TelemetryClientFactory ClientFactory)
	{
		this.ClientFactory = ClientFactory;
	}
#endregion

#region Properties
	public TelemetryClientFactory ClientFactory { get; }
#endregion

#region Methods
	protected override Serilog.LoggerConfiguration CreateLoggerConfiguration(LogFactoryArgs Args)
	{
		var client = ClientFactory.CreateClient(null);
		// Tags this client's telemetry with the logger name, so different loggers are
		// distinguishable.
		client.Context.Operation.Name = Args.Name;
		// Extends the base configuration, keeping its Information minimum level, and adds the sink
		// with trace conversion.
		return base.CreateLoggerConfiguration(Args).WriteTo
		           .ApplicationInsights(client, new Serilog.Sinks.ApplicationInsights.TelemetryConverters.TraceTelemetryConverter(), Serilog.Events.LogEventLevel.Information);
	}
#endregion
}
