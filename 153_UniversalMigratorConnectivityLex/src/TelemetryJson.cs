/*
 * Result of a telemetry post: three flags, with Success the only one added to the debugger
 * display.
 */
namespace UniversalMigrator.Connectivity.LexWorkplace;

public partial record TelemetryJson : System.Text.Json.JsonRecord
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.AddExpression(Success);
	}

	public bool Success { get; init; }
	public bool BuildMisMatch { get; init; }
	public bool StopTelemetry { get; init; }
}
