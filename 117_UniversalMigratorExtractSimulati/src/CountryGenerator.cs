/*
 * Draws one string from a weighted table of 26 entries, where the first carries 86 of the 96.2
 * total weight and the rest share the remainder.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public static class CountryGenerator
{
	private static readonly (string Country, double Weight)[] Countries =
	[
		(d.kh.arn(), 86.0),
		(d.kh.aro(), 3.3),
		(d.kh.arp(), 0.8),
		(d.kh.arq(), 0.7),
		(d.kh.arr(), 0.6),
		(d.kh.ars(), 0.4),
		(d.kh.art(), 0.4),
		(d.kh.aru(), 0.4),
		(d.kh.arv(), 0.4),
		(d.kh.arw(), 0.3),
		(d.kh.arx(), 0.3),
		(d.kh.ary(), 0.3),
		(d.kh.arz(), 0.2),
		(d.kh.asa(), 0.2),
		(d.kh.asb(), 0.2),
		(d.kh.asc(), 0.2),
		(d.kh.asd(), 0.2),
		(d.kh.ase(), 0.2),
		(d.kh.asf(), 0.2),
		(d.kh.asg(), 0.2),
		(d.kh.ash(), 0.2),
		(d.kh.asi(), 0.1),
		(d.kh.asj(), 0.1),
		(d.kh.asl(), 0.1),
		(d.kh.asm(), 0.1),
		(d.kh.asn(), 0.1),
	];

	/// <summary>
	/// Pick returns the whole tuple and only its Country field is kept, so the weight never leaves
	/// this class.
	/// </summary>
	public static string Generate(Dice dice) => dice.Pick(Countries, country => country.Weight).Country;
}
