namespace UniversalMigrator.Extract.Simulation;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// The agents are named by their types; none needs a friendlier name.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>();
}
