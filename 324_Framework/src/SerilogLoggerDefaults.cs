/*
 * Shared Serilog output template: timestamp, three-letter level, message, newline, exception.
 */
namespace Framework;

public static class SerilogLoggerDefaults
{
#region Properties
	public static string OutputTemplate { get; } = "{Timestamp:yyyy-MM-dd HH:mm:ss} [{Level:u3}] {Message:lj}{NewLine}{Exception}";
#endregion
}
