// Text table: the text of these column names, separators and file names is not in this repository. Each member gives its own name.

namespace UniversalMigrator.Extract;

/// <summary>
/// Column names that the legacy records hand to their parsers as keys.
/// </summary>
internal static class Resources
{
	public const string Id = nameof(Id);
	public const string DisplayName = nameof(DisplayName);
	public const string DisplayText = nameof(DisplayText);
	public const string DisplayDate = nameof(DisplayDate);
	public const string Created_At_Utc = nameof(Created_At_Utc);
	public const string Updated_At_Utc = nameof(Updated_At_Utc);
	public const string Created_By = nameof(Created_By);
	public const string Updated_By = nameof(Updated_By);
	public const string Text_Newline = nameof(Text_Newline);
	public const string Text_Comma = nameof(Text_Comma);
	public const string Text_Space = nameof(Text_Space);
	public const string Text_NewlineCommaNoNewline = nameof(Text_NewlineCommaNoNewline);
	public const string Text_CommaNoNewline = nameof(Text_CommaNoNewline);
	public const string ReplaceFind = nameof(ReplaceFind);
	public const string ReplaceReplace = nameof(ReplaceReplace);
	public const string File_Phone = nameof(File_Phone);
	public const string File_Note = nameof(File_Note);
	public const string File_Document = nameof(File_Document);
	public static string Address_PriorityLabel(int Priority) => $"{nameof(Address_PriorityLabel)} {Priority}";
}
