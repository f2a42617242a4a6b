// Stands in for IronSoftware's Logger (the logging switch of the IronPdf libraries, paid, not
// served): it holds the mode and file that the caller sets; with no IronPdf here nothing writes to it.
namespace IronSoftware;

public static class Logger
{
	public enum LoggingModes
	{
		None,
		All,
	}

	public static LoggingModes LoggingMode { get; set; } = LoggingModes.None;

	public static string LogFilePath { get; set; } = "";
}
