// The text of these tables is not in this repository: the column names, query texts and id prefixes of
// the GoldMine reader. Each constant gives its own name.
namespace UniversalMigrator.Extract.GoldMine.Legacy
{
	internal partial record User
	{
		private const string COLUMN_RECORD_ID = nameof(COLUMN_RECORD_ID);
		private const string COLUMN_USER_NAME = nameof(COLUMN_USER_NAME);
		private const string COLUMN_USER_NAME2 = nameof(COLUMN_USER_NAME2);
		private const string COLUMN_USER_EMAIL = nameof(COLUMN_USER_EMAIL);
	}

	internal partial record CustomFieldDefinition
	{
		private const string COLUMN_FIELD_ID = nameof(COLUMN_FIELD_ID);
		private const string COLUMN_FIELD_TABLE = nameof(COLUMN_FIELD_TABLE);
		private const string COLUMN_FIELD_COLUMN = nameof(COLUMN_FIELD_COLUMN);
	}

	internal partial record CustomFieldView
	{
		private const string COLUMN_FIELD_ID = nameof(COLUMN_FIELD_ID);
	}

	internal partial record PicklistOption
	{
		private const string COLUMN_PICKLIST_ID = nameof(COLUMN_PICKLIST_ID);
		private const string COLUMN_PICKLIST_LABEL = nameof(COLUMN_PICKLIST_LABEL);
		private const string COLUMN_PICKLIST_VALUE = nameof(COLUMN_PICKLIST_VALUE);
	}

	/// <summary>
	/// The id that stands for a row without its own.
	/// </summary>
	internal static class IdPrefix
	{
		public const string @default = nameof(@default);
	}

	/// <summary>
	/// The prefix that marks a user's id in a contact column.
	/// </summary>
	internal static class UserPrefix
	{
		public const string @default = nameof(@default);
	}

	/// <summary>
	/// The queries of the records that no query of the first commit reads.
	/// </summary>
	internal static class Queries
	{
		public const string ContactNote = nameof(ContactNote);
		public const string ContactHistory = nameof(ContactHistory);
		public const string ContactEmailAddress = nameof(ContactEmailAddress);
	}

	/// <summary>
	/// The columns of those records that the shared column readers have no default for.
	/// </summary>
	internal static class Columns
	{
		public const string ContactHistory_Date = nameof(ContactHistory_Date);
		public const string ContactEmailAddress_Value = nameof(ContactEmailAddress_Value);
	}
}
