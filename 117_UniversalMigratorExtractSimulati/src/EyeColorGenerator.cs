/*
 * Draws one string from six weighted entries totalling 100.5; two of its calls, ati and atm, are
 * reused by HairColorGenerator.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public static class EyeColorGenerator
{
	private static readonly (string Color, double Weight)[] Colors =
	[
		(d.kh.ati(), 45.0),
		(d.kh.atj(), 27.0),
		(d.kh.atk(), 18.0),
		(d.kh.atl(), 9.0),
		(d.kh.atm(), 1.0),
		(d.kh.atn(), 0.5),
	];

	public static string Generate(Dice dice) => dice.Pick(Colors, color => color.Weight).Color;
}
