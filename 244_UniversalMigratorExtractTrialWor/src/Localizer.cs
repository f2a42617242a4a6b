namespace UniversalMigrator.Extract.TrialWorks;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// An empty map, so no type gets a friendly name here.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
	};
}
