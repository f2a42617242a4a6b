/*
 * Fixed contact-info type labels, each built once from a literal through AsText and exposed as a
 * shared RegionalizedString.
 */
using static System.StringExtensions_Text;

namespace UniversalMigrator.Connectivity.CasePacer;

public static class ValueAddressTypeNames
{
	/// <summary>
	/// The email label's literal is hyphenated as E-mail.
	/// </summary>
	public static RegionalizedString Email   { get; } = "E-mail".AsText();
	public static RegionalizedString Phone   { get; } = "Phone".AsText();
	public static RegionalizedString Fax     { get; } = "Fax".AsText();
	public static RegionalizedString Website { get; } = "Website".AsText();
	public static RegionalizedString Other   { get; } = "Other".AsText();
	public static RegionalizedString Office  { get; } = "Office".AsText();
	public static RegionalizedString Mailing { get; } = "Mailing".AsText();
}
