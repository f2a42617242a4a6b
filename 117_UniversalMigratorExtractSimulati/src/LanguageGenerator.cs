/*
 * Draws one string from 13 weighted entries totalling 95.7, with the first alone holding 78; Pick
 * returns the tuple and only Language is kept.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public static class LanguageGenerator
{
	private static readonly (string Language, double Weight)[] Languages =
	[
		(d.kh.atr(), 78.0),
		(d.kh.ats(), 13.2),
		(d.kh.att(), 1.1),
		(d.kh.atu(), 0.5),
		(d.kh.atv(), 0.5),
		(d.kh.atw(), 0.4),
		(d.kh.atx(), 0.4),
		(d.kh.aty(), 0.3),
		(d.kh.atz(), 0.3),
		(d.kh.aua(), 0.3),
		(d.kh.aub(), 0.3),
		(d.kh.auc(), 0.2),
		(d.kh.aud(), 0.2),
	];

	public static string Generate(Dice dice) => dice.Pick(Languages, language => language.Weight).Language;
}
