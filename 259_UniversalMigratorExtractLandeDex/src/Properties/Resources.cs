namespace UniversalMigrator.Extract.LandeDex.Properties;

/// <summary>
/// Texts of the LandeDex extractor. The original resource file is not in this repository.
/// </summary>
internal static class Resources
{
	/// <summary>
	/// Names of the client's built-in text fields that become contact custom field definitions.
	/// </summary>
	public static string Contact_Custom_Field_Education => "Education";
	public static string Contact_Custom_Field_Memberships => "Memberships";
	public static string Contact_Custom_Field_NoteInfo => "Note Info";

	/// <summary>
	/// The kind that the test code records carry.
	/// </summary>
	public static string Client_TestCodes => "Client Test Codes";

	/// <summary>
	/// The firm code and query text of the test code query are not in this repository: blank, so
	/// the query sends no request and the test code agent yields nothing.
	/// </summary>
	public static string Token => string.Empty;
	public static string PrintableCode_Description => string.Empty;
}
