/*
 * Exposes one shared LeapTotpGenerator instance, created once at type initialization.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

internal static class TotpGenerators
{
	public static TotpGenerator Leap { get; }
		= new LeapTotpGenerator();
}
