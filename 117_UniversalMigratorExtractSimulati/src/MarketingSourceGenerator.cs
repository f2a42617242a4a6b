/*
 * Draws one string from 13 weighted entries whose weights total exactly 100, from 20 down to 1;
 * only the Source field of the picked tuple is returned.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public static class MarketingSourceGenerator
{
	private static readonly (string Source, double Weight)[] Sources =
	[
		(d.kh.aue(), 20.0),
		(d.kh.auf(), 18.0),
		(d.kh.aug(), 16.0),
		(d.kh.auh(), 10.0),
		(d.kh.aui(), 8.0),
		(d.kh.auj(), 7.0),
		(d.kh.auk(), 5.0),
		(d.kh.aul(), 5.0),
		(d.kh.aum(), 4.0),
		(d.kh.aun(), 3.0),
		(d.kh.auo(), 2.0),
		(d.kh.aup(), 1.0),
		(d.kh.auq(), 1.0),
	];

	public static string Generate(Dice dice) => dice.Pick(Sources, source => source.Weight).Source;
}
