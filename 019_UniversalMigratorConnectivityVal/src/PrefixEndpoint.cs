/*
 * Directory endpoint whose name, "Prefixes", GetName supplies to the base.
 */
namespace UniversalMigrator.Connectivity.Valravik;

public class PrefixEndpoint : MiniDirectoryEntryEndpoint<PrefixJson>
{
	protected override string GetName() =>
		"Prefixes";
}
