/*
 * Static "Person" and "User" texts, each made once as a RegionalizedString through AsText.
 */
namespace UniversalMigrator.Connectivity.Tallerel;

public static class UserJsonTypes
{
	public static RegionalizedString Person { get; } = "Person".AsText();

	public static RegionalizedString User { get; } = "User".AsText();
}
