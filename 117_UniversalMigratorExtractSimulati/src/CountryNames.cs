/*
 * Holds a fixed list of strings from d.kh calls in one immutable array, built once when the class
 * initializes and shared by every reader.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Most entries reuse the exact calls in CountryGenerator's weighted table, such as arn, aro and
/// asb, and one, d.kh.beb(), also appears in CityNames. Changing what those calls return changes
/// every list that uses them.
/// </summary>
public static class CountryNames
{
	/// <summary>
	/// The order here is not the order of that weighted table, so an index into this array says
	/// nothing about an entry's weight there. ImmutableArray lets callers read entries but never
	/// add, remove or swap them.
	/// </summary>
	public static ImmutableArray<string> Values { get; } =
	[
		d.kh.bhq(), d.kh.bhr(), d.kh.bhs(), d.kh.bht(), d.kh.bhu(), d.kh.bhv(), d.kh.bhw(), d.kh.bhx(), d.kh.bhy(), d.kh.bhz(), d.kh.bia(), d.kh.bib(), d.kh.bic(), d.kh.bid(), d.kh.bie(), d.kh.bif(), d.kh.big(), d.kh.bih(), d.kh.bii(), d.kh.bij(), d.kh.bik(), d.kh.bil(), d.kh.bim(), d.kh.asb(), d.kh.bin(), d.kh.bio(), d.kh.bip(), d.kh.biq(), d.kh.bir(), d.kh.bis(), d.kh.bit(), d.kh.arz(), d.kh.biu(), d.kh.biv(), d.kh.biw(), d.kh.arq(), d.kh.ary(), d.kh.bix(), d.kh.biy(), d.kh.biz(), d.kh.bja(), d.kh.bjb(), d.kh.aru(), d.kh.bjc(), d.kh.bjd(), d.kh.bje(), d.kh.bjf(), d.kh.bjg(), d.kh.bjh(), d.kh.arv(), d.kh.bji(), d.kh.bjj(), d.kh.ars(), d.kh.bjk(), d.kh.bjl(), d.kh.bjm(), d.kh.bjn(), d.kh.bjo(), d.kh.bjp(), d.kh.bjq(), d.kh.bjr(), d.kh.bjs(), d.kh.bjt(), d.kh.bju(), d.kh.asg(), d.kh.bjv(), d.kh.bjw(), d.kh.bjx(), d.kh.arw(), d.kh.bjy(), d.kh.bjz(), d.kh.bka(), d.kh.asc(), d.kh.asa(), d.kh.bkb(), d.kh.bkc(), d.kh.arp(), d.kh.bkd(), d.kh.bke(), d.kh.bkf(), d.kh.bkg(), d.kh.bkh(), d.kh.asn(), d.kh.asd(), d.kh.asl(), d.kh.bki(), d.kh.bkj(), d.kh.bkk(), d.kh.bkl(), d.kh.bkm(), d.kh.bkn(), d.kh.bko(), d.kh.bkp(), d.kh.bkq(), d.kh.beb(), d.kh.bkr(), d.kh.bks(), d.kh.bkt(), d.kh.bku(), d.kh.bkv(), d.kh.bkw(), d.kh.bkx(), d.kh.bky(), d.kh.bkz(), d.kh.bla(), d.kh.blb(), d.kh.blc(), d.kh.bld(), d.kh.ble(), d.kh.blf(), d.kh.aro(), d.kh.blg(), d.kh.blh(), d.kh.bli(), d.kh.blj(), d.kh.blk(), d.kh.bll(), d.kh.blm(), d.kh.bln(), d.kh.blo(), d.kh.blp(), d.kh.blq(), d.kh.blr(), d.kh.bls(), d.kh.blt(), d.kh.blu(), d.kh.ash(), d.kh.blv(), d.kh.blw(), d.kh.blx(), d.kh.bly(), d.kh.asm(), d.kh.blz(), d.kh.bma(), d.kh.bmb(), d.kh.bmc(), d.kh.bmd(), d.kh.arr(), d.kh.asj(), d.kh.bme(), d.kh.bmf(), d.kh.bmg(), d.kh.bmh(), d.kh.bmi(), d.kh.bmj(), d.kh.bmk(), d.kh.bml(), d.kh.bmm(), d.kh.bmn(), d.kh.bmo(), d.kh.bmp(), d.kh.bmq(), d.kh.bmr(), d.kh.bms(), d.kh.bmt(), d.kh.bmu(), d.kh.bmv(), d.kh.bmw(), d.kh.bmx(), d.kh.bmy(), d.kh.bmz(), d.kh.bna(), d.kh.bnb(), d.kh.bnc(), d.kh.bnd(), d.kh.bne(), d.kh.bnf(), d.kh.bng(), d.kh.bnh(), d.kh.bni(), d.kh.bnj(), d.kh.bnk(), d.kh.bnl(), d.kh.bnm(), d.kh.bnn(), d.kh.bno(), d.kh.bnp(), d.kh.bnq(), d.kh.bnr(), d.kh.bns(), d.kh.bnt(), d.kh.bnu(), d.kh.asi(), d.kh.bnv(), d.kh.ase(), d.kh.arn(), d.kh.bnw(), d.kh.bnx(), d.kh.bny(), d.kh.bnz(), d.kh.asf(), d.kh.art(), d.kh.boa(), d.kh.bob(), d.kh.boc()
	];
}
