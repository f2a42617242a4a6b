// The text of these tables is not in this repository: the column names and query texts of the
// matter and document readers (each record's Resources). Each constant gives its own name.
namespace UniversalMigrator.Extract.LandeTro.Legacy;

internal partial record Matter
{
	/// <summary>
	/// Nested in the partial record, so code inside Matter writes Resources.Id_ColumnName, and code
	/// outside writes Matter.Resources.Id_ColumnName.
	/// </summary>
	internal static class Resources
	{
		/// <summary>
		/// Because nameof yields the identifier itself, Id_ColumnName equals "Id_ColumnName".
		/// Renaming a constant therefore changes its value as well, and any text compared against
		/// it must change with it.
		/// </summary>
		public const string Id_ColumnName = nameof(Id_ColumnName);
		public const string Client_ReferenceCode_ColumnName = nameof(Client_ReferenceCode_ColumnName);
		public const string ResponsibleAttorneyUser_ReferenceCode_ColumnName = nameof(ResponsibleAttorneyUser_ReferenceCode_ColumnName);
		public const string ReferenceCode_ColumnName = nameof(ReferenceCode_ColumnName);
		/// <summary>
		/// Description_Line1 to Description_Line5 each get their own constant, so code that reads
		/// the description must refer to all five.
		/// </summary>
		public const string Description_Line1_ColumnName = nameof(Description_Line1_ColumnName);
		public const string Description_Line2_ColumnName = nameof(Description_Line2_ColumnName);
		public const string Description_Line3_ColumnName = nameof(Description_Line3_ColumnName);
		public const string Description_Line4_ColumnName = nameof(Description_Line4_ColumnName);
		public const string Description_Line5_ColumnName = nameof(Description_Line5_ColumnName);
		public const string Opened_At_ColumnName = nameof(Opened_At_ColumnName);
		public const string Closed_At_ColumnName = nameof(Closed_At_ColumnName);
		public const string Inactive_At_ColumnName = nameof(Inactive_At_ColumnName);
		/// <summary>
		/// Columns follows the same rule as the others, so its value is the string "Columns".
		/// </summary>
		public const string Columns = nameof(Columns);
	}
}

internal partial record DocumentFile
{
	/// <summary>
	/// This class declares several of the same names as Matter.Resources, with the same values; for
	/// example, Id_ColumnName is "Id_ColumnName" in each, so only the enclosing record tells them
	/// apart.
	/// </summary>
	internal static class Resources
	{
		public const string Id_ColumnName = nameof(Id_ColumnName);
		public const string ReferenceCode_ColumnName = nameof(ReferenceCode_ColumnName);
		public const string Version_ColumnName = nameof(Version_ColumnName);
		public const string Subject_ColumnName = nameof(Subject_ColumnName);
		public const string Extension_ColumnName = nameof(Extension_ColumnName);
		public const string ReferenceCode_DocumentCategory_ColumnName = nameof(ReferenceCode_DocumentCategory_ColumnName);
		public const string ReferenceCode_Client_ColumnName = nameof(ReferenceCode_Client_ColumnName);
		public const string ReferenceCode_Matter_ColumnName = nameof(ReferenceCode_Matter_ColumnName);
		public const string IsDeleted_ColumnName = nameof(IsDeleted_ColumnName);
		public const string File_Date_ColumnName = nameof(File_Date_ColumnName);
		public const string Columns = nameof(Columns);
	}
}

internal partial record DocumentFileVersion
{
	/// <summary>
	/// This class holds every constant of DocumentFile.Resources plus Description_ColumnName and
	/// Content_ColumnName.
	/// </summary>
	internal static class Resources
	{
		public const string Id_ColumnName = nameof(Id_ColumnName);
		public const string ReferenceCode_ColumnName = nameof(ReferenceCode_ColumnName);
		public const string Version_ColumnName = nameof(Version_ColumnName);
		public const string Subject_ColumnName = nameof(Subject_ColumnName);
		public const string Description_ColumnName = nameof(Description_ColumnName);
		public const string Extension_ColumnName = nameof(Extension_ColumnName);
		public const string ReferenceCode_DocumentCategory_ColumnName = nameof(ReferenceCode_DocumentCategory_ColumnName);
		public const string ReferenceCode_Client_ColumnName = nameof(ReferenceCode_Client_ColumnName);
		public const string ReferenceCode_Matter_ColumnName = nameof(ReferenceCode_Matter_ColumnName);
		public const string IsDeleted_ColumnName = nameof(IsDeleted_ColumnName);
		public const string File_Date_ColumnName = nameof(File_Date_ColumnName);
		/// <summary>
		/// These are const fields, so they can serve as attribute arguments and case labels, and
		/// their values are compiled into every place that uses them.
		/// </summary>
		public const string Content_ColumnName = nameof(Content_ColumnName);
		public const string Columns = nameof(Columns);
	}
}
