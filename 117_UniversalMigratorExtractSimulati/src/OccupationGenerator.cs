/*
 * Draws one string from 27 weighted entries listed from heaviest, 3.6, down to lightest, 0.6. The
 * weights total 55.9, so even the heaviest entry holds about 6.4% of the total.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public static class OccupationGenerator
{
	private static readonly (string Occupation, double Weight)[] Occupations =
	[
		(d.kh.aur(), 3.6),
		(d.kh.aus(), 3.6),
		(d.kh.aut(), 3.5),
		(d.kh.auu(), 3.3),
		(d.kh.auv(), 3.2),
		(d.kh.auw(), 2.9),
		(d.kh.aux(), 2.9),
		(d.kh.auy(), 2.8),
		(d.kh.auz(), 2.6),
		(d.kh.ava(), 2.5),
		(d.kh.avb(), 2.4),
		(d.kh.avc(), 2.2),
		(d.kh.avd(), 2.1),
		(d.kh.ave(), 2.0),
		(d.kh.avf(), 1.8),
		(d.kh.avg(), 1.7),
		(d.kh.avh(), 1.5),
		(d.kh.avi(), 1.5),
		(d.kh.avj(), 1.4),
		(d.kh.avk(), 1.4),
		(d.kh.avl(), 1.4),
		(d.kh.avm(), 1.3),
		(d.kh.avn(), 1.1),
		(d.kh.avo(), 1.0),
		(d.kh.avp(), 0.8),
		(d.kh.avq(), 0.8),
		(d.kh.avr(), 0.6),
	];

	/// <summary>
	/// Only the Occupation field of the picked tuple is returned.
	/// </summary>
	public static string Generate(Dice dice) => dice.Pick(Occupations, occupation => occupation.Weight).Occupation;
}
