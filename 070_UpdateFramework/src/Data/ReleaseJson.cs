/*
 * Release description record holding a version, a date and notes. Only the version appears in the
 * debugger display.
 */
namespace UpdateFramework.Data;

public record ReleaseJson: DisplayRecord
{
	public ReleaseJson()
	{
		// Defaults are Versions.Min, empty notes, and the default DateTimeOffset for Date.
		Version = Versions.Min;
		Notes = "";
	}
	protected ReleaseJson(ReleaseJson original)
		: base(original)
	{
		Version = original.Version;
		Date = original.Date;
		Notes = original.Notes;
	}

	public Version Version { get; init; }
	public DateTimeOffset Date { get; init; }
	public string Notes { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=>	base.GetDebuggerDisplayBuilder(Builder).Data.Add(Version);
}
