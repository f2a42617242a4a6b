namespace UniversalMigrator.Extract.BelriNix;

/// <summary>
/// The output names of this source's records: the shared names, with none of its own.
/// </summary>
internal class Localizer : OutputLocalizer
{
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>();
}
