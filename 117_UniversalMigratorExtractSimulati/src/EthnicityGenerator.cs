/*
 * Draws one string from seven weighted entries whose weights total 101.3; only the Ethnicity field
 * of the picked tuple is returned.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public static class EthnicityGenerator
{
	private static readonly (string Ethnicity, double Weight)[] Ethnicities =
	[
		(d.kh.atb(), 58.0),
		(d.kh.atc(), 19.0),
		(d.kh.atd(), 14.0),
		(d.kh.ate(), 6.0),
		(d.kh.atf(), 3.0),
		(d.kh.atg(), 1.0),
		(d.kh.ath(), 0.3),
	];

	public static string Generate(Dice dice) => dice.Pick(Ethnicities, ethnicity => ethnicity.Weight).Ethnicity;
}
