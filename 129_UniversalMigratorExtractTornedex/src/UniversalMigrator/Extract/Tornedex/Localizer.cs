/*
 * Gives the output localizer an empty table of friendly type names.
 */
namespace UniversalMigrator.Extract.Tornedex;

internal class Localizer : OutputLocalizer
{
	protected override IDictionary<Type, string> CreateFriendlyTypeNames()
	{
		return new Dictionary<Type, string>()
		{
		};
	}
}
