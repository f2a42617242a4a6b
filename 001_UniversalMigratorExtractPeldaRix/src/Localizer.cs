namespace UniversalMigrator.Extract.PeldaRix;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// The agents' own names say what they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>();
}
