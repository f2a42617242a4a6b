/*
 * Shared base for activity-tag records. It adds a reference code and subject, and appends both to
 * the inherited debugger display.
 */
namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal abstract record ActivityTagBase : LegacyRecord<String>
{
	public required String ReferenceCode { get; init; }
	public required String Subject { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(ReferenceCode, Subject)
		;
}
