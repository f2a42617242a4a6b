/*
 * Draws one string from eight entries whose weights total exactly 100; Pick returns the tuple and
 * only Level is kept.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public static class EducationGenerator
{
	private static readonly (string Level, double Weight)[] Levels =
	[
		(d.kh.asp(), 9.0),
		(d.kh.asq(), 28.0),
		(d.kh.asr(), 19.0),
		(d.kh.ass(), 9.0),
		(d.kh.ast(), 22.0),
		(d.kh.asu(), 9.0),
		(d.kh.asv(), 2.0),
		(d.kh.asw(), 2.0),
	];

	public static string Generate(Dice dice) => dice.Pick(Levels, level => level.Weight).Level;
}
