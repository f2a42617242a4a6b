/*
 * Holds the token names that a folder path template can contain. Each name is a string equal to
 * its own property name. FormatTokenName wraps a name in the default StringTokenFormatter token
 * syntax, so the text written into a template matches what the resolver looks for. Unknown is
 * separate: it is literal text, not a token name.
 */
using StringTokenFormatter;

namespace UniversalMigrator.Inject.Folder;

public static class PathTemplates
{
	/// <summary>
	/// Literal bracketed text, not a token name, so it carries square brackets rather than the
	/// formatter's token markers.
	/// </summary>
	public static string Unknown { get; } = "[unknown]";

	/// <summary>
	/// Wraps the name in the default StringTokenFormatter token markers, so the templates and the
	/// resolver use the same syntax.
	/// </summary>
	public static string FormatTokenName(string TokenName) => StringTokenFormatterSettings
		.Default
		.Syntax
		.Tokenize(TokenName);

	/// <summary>
	/// The field names that <see cref="FieldSetFields"/> lists; each is its own name.
	/// </summary>
	public static string SourceName { get; } = nameof(SourceName);
	/// <summary>
	/// nameof keeps each value equal to its property name. Renaming a property therefore also
	/// renames the token that saved templates must spell.
	/// </summary>
	public static string SourceExtension { get; } = nameof(SourceExtension);
	public static string SourceDirectory { get; } = nameof(SourceDirectory);
	public static string SourcePath { get; } = nameof(SourcePath);
	public static string SourceHash { get; } = nameof(SourceHash);
	public static string Matter_FileStatus { get; } = nameof(Matter_FileStatus);
	public static string Matter_FileNumber { get; } = nameof(Matter_FileNumber);
	/// <summary>
	/// First, Delimiter and Rest are token names of their own beside the whole Matter_FileNumber,
	/// so a template can use either the whole number or its pieces.
	/// </summary>
	public static string Matter_FileNumber_First { get; } = nameof(Matter_FileNumber_First);
	public static string Matter_FileNumber_Delimiter { get; } = nameof(Matter_FileNumber_Delimiter);
	public static string Matter_FileNumber_Rest { get; } = nameof(Matter_FileNumber_Rest);
	public static string Matter_ActionNumber { get; } = nameof(Matter_ActionNumber);
	public static string Matter_FileDescription { get; } = nameof(Matter_FileDescription);
	public static string Matter_FileOpenDate { get; } = nameof(Matter_FileOpenDate);
	public static string Matter_FileCloseDate { get; } = nameof(Matter_FileCloseDate);
	public static string Matter_RespAttorneyName { get; } = nameof(Matter_RespAttorneyName);
	/// <summary>
	/// The Name and Row pairs give two tokens per person, one for the name and one for the row, and
	/// a template may use either.
	/// </summary>
	public static string Matter_RespAttorneyRow { get; } = nameof(Matter_RespAttorneyRow);
	public static string Matter_ClientName { get; } = nameof(Matter_ClientName);
	public static string Matter_ClientRow { get; } = nameof(Matter_ClientRow);
	public static string Matter_CaseRefNumber { get; } = nameof(Matter_CaseRefNumber);
	public static string Matter_CaseStatusCode { get; } = nameof(Matter_CaseStatusCode);
	public static string Matter_CaseServiceCode { get; } = nameof(Matter_CaseServiceCode);
	public static string Matter_FileLocation { get; } = nameof(Matter_FileLocation);
	/// <summary>
	/// The Document_ names cover message and document fields, the Matter_ names cover matter fields
	/// and the Source names cover the file itself. A template may mix tokens from all three groups.
	/// </summary>
	public static string Document_MessageDate { get; } = nameof(Document_MessageDate);
	public static string Document_MessageTime { get; } = nameof(Document_MessageTime);
	public static string Document_Subject { get; } = nameof(Document_Subject);
	public static string Document_Source { get; } = nameof(Document_Source);
	public static string Document_Destination { get; } = nameof(Document_Destination);
	public static string Document_DocumentDate { get; } = nameof(Document_DocumentDate);
	public static string Document_DocumentOriginalName { get; } = nameof(Document_DocumentOriginalName);
	public static string Document_DocumentActualName { get; } = nameof(Document_DocumentActualName);
	public static string Document_DocumentDescription { get; } = nameof(Document_DocumentDescription);
}
