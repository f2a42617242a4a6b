/*
 * Contact folder templates made from token placeholders joined as path segments. Root joins
 * nothing, FullName is the contact-name token, and Default adds a literal [ContactDocs] folder
 * beneath it.
 */
using StringTokenFormatter;

namespace UniversalMigrator.Inject.Folder;

public static class ContactPathTemplates
{
	public static string Root { get; } = StringExtensions_Join.JoinPathWindows<string>(Array.Empty<string>());

	public static string FullName { get; } = StringExtensions_Join.JoinPathWindows<string>([
		PathTemplates.FormatTokenName(TokenNames.CTC_NAME)
	]);

	public static string FullNameContactDocs { get; } = StringExtensions_Join.JoinPathWindows<string>([
		PathTemplates.FormatTokenName(TokenNames.CTC_NAME),
		"[ContactDocs]"
	]);

	public static string Default => FullNameContactDocs;
}
