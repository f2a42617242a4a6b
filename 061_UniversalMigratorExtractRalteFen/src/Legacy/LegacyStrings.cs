// The column names and queries of the RalteFen tables that the records read: their text is not in
// this repository, so each name gives its own; the common update columns are the ones that the
// records' own queries select.
namespace UniversalMigrator.Extract.RalteFen.Legacy;

/// <summary>
/// Each static method returns its own identifier through nameof, so ContactIdColumn() returns
/// "ContactIdColumn". Being methods and not constants, they cannot appear where C# needs a
/// constant, such as a switch case label or an attribute argument.
/// </summary>
internal static class LegacyStrings
{
	public static string ContactCompanyColumn() => nameof(ContactCompanyColumn);

	public static string ContactIdColumn() => nameof(ContactIdColumn);

	public static string ContactIsActiveColumn() => nameof(ContactIsActiveColumn);

	public static string ContactListSql() => nameof(ContactListSql);

	public static string CreatedAtColumn() => nameof(CreatedAtColumn);

	public static string CreatedByIdColumn() => nameof(CreatedByIdColumn);

	public static string DocumentFileListSql() => nameof(DocumentFileListSql);

	public static string DocumentIdColumn() => nameof(DocumentIdColumn);

	public static string DocumentNameColumn() => nameof(DocumentNameColumn);

	public static string DocumentStatusColumn() => nameof(DocumentStatusColumn);

	public static string FileDateColumn() => nameof(FileDateColumn);

	public static string FileNameColumn() => nameof(FileNameColumn);

	public static string FilePathColumn() => nameof(FilePathColumn);

	public static string FileTypeColumn() => nameof(FileTypeColumn);

	public static string FirstNameColumn() => nameof(FirstNameColumn);

	public static string FolderIdColumn() => nameof(FolderIdColumn);

	public static string FullNameColumn() => nameof(FullNameColumn);

	public static string IsPrivateColumn() => nameof(IsPrivateColumn);

	public static string LastNameColumn() => nameof(LastNameColumn);

	public static string MiddleNameColumn() => nameof(MiddleNameColumn);

	public static string NotesColumn() => nameof(NotesColumn);

	public static string PrefixColumn() => nameof(PrefixColumn);

	public static string SubjectColumn() => nameof(SubjectColumn);

	public static string SuffixColumn() => nameof(SuffixColumn);

	public static string TitleColumn() => nameof(TitleColumn);

	public static string UpdatedAtColumn() => nameof(UpdatedAtColumn);

	public static string UpdatedByIdColumn() => nameof(UpdatedByIdColumn);

	/// <summary>
	/// Returns "UpdatedByUserNameColumn", which differs from CommonColumns.UpdatedBy_Username
	/// below, so the two are not interchangeable.
	/// </summary>
	public static string UpdatedByUserNameColumn() => nameof(UpdatedByUserNameColumn);

	public static string UploadedByIdColumn() => nameof(UploadedByIdColumn);
}

/// <summary>
/// UpdatedAt is the only member in these classes set from a literal rather than nameof, so its text
/// "Updated_At" differs from its identifier. It equals OfficeColumns.Updated_At, which nameof also
/// makes "Updated_At".
/// </summary>
internal static class CommonColumns
{
	public const string UpdatedAt = "Updated_At";
	public const string UpdatedBy_Username = nameof(UpdatedBy_Username);
}

/// <summary>
/// Unlike LookUpCodeTypeColumns, this set has a ParentId column, while Id and Subject give the same
/// texts in both classes.
/// </summary>
internal static class LookUpCodeColumns
{
	public const string Id = nameof(Id);
	public const string ParentId = nameof(ParentId);
	public const string Subject = nameof(Subject);
}

internal static class LookUpCodeTypeColumns
{
	public const string Id = nameof(Id);
	public const string Subject = nameof(Subject);
}

internal static class OfficeColumns
{
	public const string Id = nameof(Id);
	public const string Subject = nameof(Subject);
	public const string Updated_At = nameof(Updated_At);
	/// <summary>
	/// The underscore follows Updated only, so the text is "Updated_ById", not the text that
	/// UpdatedByIdColumn() of LegacyStrings returns.
	/// </summary>
	public const string Updated_ById = nameof(Updated_ById);
}

/// <summary>
/// ContactId is the one id column here besides Id, and the other six members are the parts of an
/// address, each a column of its own.
/// </summary>
internal static class PostalAddressColumns
{
	public const string Id = nameof(Id);
	public const string ContactId = nameof(ContactId);
	public const string Location = nameof(Location);
	public const string Street = nameof(Street);
	public const string City = nameof(City);
	public const string Region = nameof(Region);
	public const string PostalCode = nameof(PostalCode);
	public const string Country = nameof(Country);
}
