namespace UniversalMigrator.Storage;

/// <summary>
/// Ids that the extractor gives a record whose source leaves the reference out, and the infixes that
/// keep a record's ids apart from the ids of the records it is built from; no part holds this class.
/// </summary>
internal static class Constants
{
	public static class Identifiers
	{
		/// <summary>
		/// The definition of a custom field value that names none.
		/// </summary>
		public static string CustomFieldDefinition => VirtualRecords.UNKNOWN_ID;
	}

	public static class Directories
	{
		public static string Note => nameof(Note);
	}
}
