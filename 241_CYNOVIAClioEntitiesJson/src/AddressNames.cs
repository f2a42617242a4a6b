/*
 * Holds fixed address-kind labels both as plain strings and as RegionalizedString values made from
 * those same strings through AsText, so the two forms always share one spelling.
 */
namespace CYNOVIA.Clio.Entities.Json;

public static class AddressNames
{
	/// <summary>
	/// The Text properties below read these strings during static initialization, which runs in
	/// declaration order, so these must stay declared above them or the texts would be built from
	/// null.
	/// </summary>
	public static string             Unknown     { get; } = "Unknown";
	public static string             Other       { get; } = "Other";
	public static string             Work        { get; } = "Work";
	public static string             Home        { get; } = "Home";
	public static string             Billing     { get; } = "Billing";
	public static RegionalizedString UnknownText { get; } = Unknown.AsText();
	public static RegionalizedString OtherText   { get; } = Other.AsText();
	public static RegionalizedString WorkText    { get; } = Work.AsText();
	public static RegionalizedString HomeText    { get; } = Home.AsText();
	public static RegionalizedString BillingText { get; } = Billing.AsText();
}
