/*
 * Exposes two fixed GUID strings as RegionalizedString values through AsText, so group identifiers
 * are available as typed text.
 */
namespace UniversalMigrator.Connectivity.Galnonix;

public static class GroupNames
{
	public static RegionalizedString Admins { get; } = "6a996717-f043-430b-9179-a7a1e899b9e6".AsText();
	public static RegionalizedString PowerUsers { get; } = "963c5758-ab7d-4963-afa4-cb47ecccb5c9".AsText();
}
