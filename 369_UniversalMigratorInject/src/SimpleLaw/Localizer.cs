/*
 * Supplies an empty friendly type-name table to the output localizer.
 */
namespace UniversalMigrator.Inject.SimpleLaw
{
	internal class Localizer : OutputLocalizer
	{
		protected override IDictionary<Type, string> CreateFriendlyTypeNames()
			=> new Dictionary<Type, string>
			{
			};
	}
}
