namespace UniversalMigrator.Extract.InsZoom;

/// <summary>
/// The engine's output texts; the agents' own names describe what they read.
/// </summary>
internal class Localizer : OutputLocalizer
{
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>();
}
