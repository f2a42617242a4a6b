/*
 * Fixed address-location labels, each built once from a literal through AsText and shared as a
 * RegionalizedString.
 */
using static System.StringExtensions_Text;

namespace UniversalMigrator.Connectivity.CasePacer;

public static class ValueAddressLocationNames
{
	public static RegionalizedString Home    { get; } = "Home".AsText();
	public static RegionalizedString Work    { get; } = "Work".AsText();
	public static RegionalizedString Mobile  { get; } = "Mobile".AsText();
	public static RegionalizedString Other   { get; } = "Other".AsText();
	/// <summary>
	/// The literal is the two-word text Message Address, not the property name.
	/// </summary>
	public static RegionalizedString Message { get; } = "Message Address".AsText();
}
