namespace UniversalMigrator.Transform.Email;

/// <summary>
/// The label texts of the agents that the localizer names.
/// </summary>
internal partial class Localizer
{
	private static string Locale_Translate_Path_DocumentFiles_ConvertTo_Communications => "Convert Document Files to Communications";
}
