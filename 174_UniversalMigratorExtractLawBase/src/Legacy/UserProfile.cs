namespace UniversalMigrator.Extract.LawBase.Legacy;

/// <summary>
/// The fields of a matter's user-defined profile page that become custom fields; the custom field
/// definition ids are named after its members (see CustomFieldDefinitionIds).
/// </summary>
internal record UserProfile
{
	public string CivilAction { get; init; } = string.Empty;
	public string OriginatingAttorney { get; init; } = string.Empty;
}
