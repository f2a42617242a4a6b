/*
 * Overrides CreateFriendlyTypeNames to return a new, empty type-to-name dictionary on each call.
 */
namespace UniversalMigrator.Extract.LaserFiche;

internal class Localizer : OutputLocalizer
{
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>();
}
