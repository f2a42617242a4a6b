/*
 * Directory endpoint whose name, "Suffixes", GetName supplies to the base.
 */
namespace UniversalMigrator.Connectivity.Valravik;

public class SuffixEndpoint : MiniDirectoryEntryEndpoint<SuffixJson>
{
	protected override string GetName() =>
		"Suffixes";
}
