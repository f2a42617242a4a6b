namespace UniversalMigrator.Extract.PcLaw2021.Agents;

internal static class ReferenceCodeExtensions
{
	/// <summary>
	/// The reference code as the short name that stands in for a contact's name: the code without
	/// the white space around it; null gives empty text.
	/// </summary>
	public static string AbbreviatedName(this string? This) => This?.Trim() ?? string.Empty;
}
