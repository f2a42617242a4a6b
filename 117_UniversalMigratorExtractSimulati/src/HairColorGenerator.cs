/*
 * Draws one of six entries whose weights total 100; ati and atm also appear in EyeColorGenerator,
 * and atb in EthnicityGenerator.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public static class HairColorGenerator
{
	private static readonly (string Color, double Weight)[] Colors =
	[
		(d.kh.ati(), 50.0),
		(d.kh.ato(), 25.0),
		(d.kh.atp(), 15.0),
		(d.kh.atm(), 6.0),
		(d.kh.atq(), 3.0),
		(d.kh.atb(), 1.0),
	];

	public static string Generate(Dice dice) => dice.Pick(Colors, color => color.Weight).Color;
}
