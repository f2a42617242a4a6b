namespace UniversalMigrator;

/// <summary>
/// Locale names whose member names key the user locale picklists (nameof).
/// </summary>
public enum CultureInfoEnum
{
	En_Us,
}

/// <summary>
/// Character set names whose member names key the user e-mail encoding picklist (nameof).
/// </summary>
public enum CharsetEncodingEnum
{
	Utf_8,
}
