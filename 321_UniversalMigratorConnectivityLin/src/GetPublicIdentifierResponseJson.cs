/*
 * Carries one optional public identifier and adds it to the debugger display built by the base
 * record.
 */
namespace UniversalMigrator.Connectivity.LinkedIn
{
	public record GetPublicIdentifierResponseJson
		: DisplayRecord
	{
		public string? PublicIdentifier { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(
			DisplayBuilder Builder
			)
			=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(PublicIdentifier);
	}
}
