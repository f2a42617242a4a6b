/*
 * Build metadata reported with an API response; the debugger display shows the build number as its
 * id and the build time, leaving out Branch.
 */
namespace UniversalMigrator.Connectivity.LexWorkplace;
public record ApiVersionJson : JsonRecord
{
	public string? Branch { get; init; }
	public string? BuildNumber { get; init; }
	public DateTimeOffset BuildTimeUtc { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Id.Add(BuildNumber).Data.Add(BuildTimeUtc);
}
