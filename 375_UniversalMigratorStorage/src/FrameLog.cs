/*
 * Carries a last update time, a total duration and history text; only History appears in the
 * debugger display.
 */
namespace UniversalMigrator.Storage;

public class FrameLog : OwnedMember
{
	public DateTimeOffset? Updated_At { get; set; }
	public TimeSpan? Duration_Total { get; set; }
	public String History { get; set; } = "";

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(History);
	}
}
