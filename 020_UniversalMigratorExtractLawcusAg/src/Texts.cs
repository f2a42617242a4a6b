// The texts of this table are not in this repository: each constant gives its own name.
// (The record type names that ids are built from.)

namespace UniversalMigrator.Extract.Lawcus.Agents;

internal static class RecordTypes
{
	public const string Comment = nameof(Comment);
}
