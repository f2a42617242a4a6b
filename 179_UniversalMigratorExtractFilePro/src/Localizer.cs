namespace UniversalMigrator.Extract.FilePro;

/// <summary>
/// The agents are named after the kind they read, so no friendly names are added.
/// </summary>
internal class Localizer : OutputLocalizer
{
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>();
}
