namespace UniversalMigrator.Extract.Abacus;

/// <summary>
/// The agents are named after the kind they write, so no friendly names are added.
/// </summary>
internal class Localizer : OutputLocalizer
{
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>();
}
