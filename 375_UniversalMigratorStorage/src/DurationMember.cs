/*
 * Holds an estimated and an actual duration, both optional. The debugger display shows both after
 * the base data.
 */
namespace UniversalMigrator.Storage;

public class DurationMember
	: OwnedMember
{
	public TimeSpan? Estimate { get; set; }
	public TimeSpan? Actual { get; set; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Estimate).Data.Add(Actual);
}
