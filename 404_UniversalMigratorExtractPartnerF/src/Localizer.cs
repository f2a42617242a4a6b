namespace UniversalMigrator.Extract.PartnerForWindows;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// The agents go by their own names.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>();
}
