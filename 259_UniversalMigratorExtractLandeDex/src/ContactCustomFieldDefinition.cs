namespace UniversalMigrator.Connectivity.LandeDex;

/// <summary>
/// The client's built-in text fields that have no custom column mapping of their own; each names
/// the column that its contact custom field definition id is made from.
/// </summary>
internal static class ContactCustomFieldDefinition
{
	public static class Education
	{
		public const string _definition = "Education";
	}

	public static class Memberships
	{
		public const string _definition = "Memberships";
	}

	public static class NoteInfo
	{
		public const string _definition = "NoteInfo";
	}
}
