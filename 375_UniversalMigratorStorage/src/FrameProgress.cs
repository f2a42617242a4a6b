/*
 * Holds an agent string, an optional start time and duration, and a log text.
 */
namespace UniversalMigrator.Storage;

public class FrameProgress : OwnedMember
{
	public String Agent { get; set; } = "";
	public DateTimeOffset? Started_At { get; set; }
	public TimeSpan? Duration { get; set; }
	public String Log { get; set; } = "";
}
