// The texts of these tables (the results record's printed name and the role name of an
// administrator) are not in this repository: each member gives its own name.
namespace UniversalMigrator.Common.PracticePanther.Unofficial.Resources;

internal static class UnofficialPracticePantherResources
{
	public const string Types_ApiClientInfoWrapper = nameof(Types_ApiClientInfoWrapper);
	public const string Types_Record = nameof(Types_Record);
}

internal static class Generic
{
	public const string Admin = nameof(Admin);
}
