/*
 * Supplies a fixed list of strings, each returned by its own d.kh call, as one immutable array
 * built when the class is first initialized.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// One entry, d.kh.beb(), is also called from CountryNames, so changing what that call yields
/// changes both lists.
/// </summary>
public static class CityNames
{
	/// <summary>
	/// The calls run once, in the static initializer, and the same array is returned on every read.
	/// ImmutableArray is a struct wrapping that array, so reading it copies nothing, and no caller
	/// can change the contents or their order. Entries keep the order written here, so moving one
	/// changes which value a given index yields.
	/// </summary>
	public static ImmutableArray<string> Values { get; } =
	[
		d.kh.bab(), d.kh.bac(), d.kh.bad(), d.kh.bae(), d.kh.baf(), d.kh.bag(), d.kh.bah(), d.kh.bai(), d.kh.baj(), d.kh.bak(), d.kh.bal(), d.kh.bam(), d.kh.ban(), d.kh.bao(), d.kh.bap(), d.kh.baq(), d.kh.bar(), d.kh.bas(), d.kh.bat(), d.kh.bau(), d.kh.bav(), d.kh.baw(), d.kh.bax(), d.kh.bay(), d.kh.baz(), d.kh.bba(), d.kh.bbb(), d.kh.bbc(), d.kh.bbd(), d.kh.bbe(), d.kh.bbf(), d.kh.bbg(), d.kh.bbh(), d.kh.bbi(), d.kh.bbj(), d.kh.bbk(), d.kh.bbl(), d.kh.bbm(), d.kh.bbn(), d.kh.bbo(), d.kh.bbp(), d.kh.bbq(), d.kh.bbr(), d.kh.bbs(), d.kh.bbt(), d.kh.bbu(), d.kh.bbv(), d.kh.bbw(), d.kh.bbx(), d.kh.bby(), d.kh.bbz(), d.kh.bca(), d.kh.bcb(), d.kh.bcc(), d.kh.bcd(), d.kh.bce(), d.kh.bcf(), d.kh.bcg(), d.kh.bch(), d.kh.bci(), d.kh.bcj(), d.kh.bck(), d.kh.bcl(), d.kh.bcm(), d.kh.bcn(), d.kh.bco(), d.kh.bcp(), d.kh.bcq(), d.kh.bcr(), d.kh.bcs(), d.kh.bct(), d.kh.bcu(), d.kh.bcv(), d.kh.bcw(), d.kh.bcx(), d.kh.bcy(), d.kh.bcz(), d.kh.bda(), d.kh.bdb(), d.kh.bdc(), d.kh.bdd(), d.kh.bde(), d.kh.bdf(), d.kh.bdg(), d.kh.bdh(), d.kh.bdi(), d.kh.bdj(), d.kh.bdk(), d.kh.bdl(), d.kh.bdm(), d.kh.bdn(), d.kh.bdo(), d.kh.bdp(), d.kh.bdq(), d.kh.bdr(), d.kh.bds(), d.kh.bdt(), d.kh.bdu(), d.kh.bdv(), d.kh.bdw(), d.kh.bdx(), d.kh.bdy(), d.kh.bdz(), d.kh.bea(), d.kh.beb(), d.kh.bec(), d.kh.bed(), d.kh.bee(), d.kh.bef(), d.kh.beg(), d.kh.beh(), d.kh.bei(), d.kh.bej(), d.kh.bek(), d.kh.bel(), d.kh.bem(), d.kh.ben(), d.kh.beo(), d.kh.bep(), d.kh.beq(), d.kh.ber(), d.kh.bes(), d.kh.bet(), d.kh.beu(), d.kh.bev(), d.kh.bew(), d.kh.bex(), d.kh.bey(), d.kh.bez(), d.kh.bfa(), d.kh.bfb(), d.kh.bfc(), d.kh.bfd(), d.kh.bfe(), d.kh.bff(), d.kh.bfg(), d.kh.bfh(), d.kh.bfi(), d.kh.bfj(), d.kh.bfk(), d.kh.bfl(), d.kh.bfm(), d.kh.bfn(), d.kh.bfo(), d.kh.bfp(), d.kh.bfq(), d.kh.bfr(), d.kh.bfs(), d.kh.bft(), d.kh.bfu(), d.kh.bfv(), d.kh.bfw(), d.kh.bfx(), d.kh.bfy(), d.kh.bfz(), d.kh.bga(), d.kh.bgb(), d.kh.bgc(), d.kh.bgd(), d.kh.bge(), d.kh.bgf(), d.kh.bgg(), d.kh.bgh(), d.kh.bgi(), d.kh.bgj(), d.kh.bgk(), d.kh.bgl(), d.kh.bgm(), d.kh.bgn(), d.kh.bgo(), d.kh.bgp(), d.kh.bgq(), d.kh.bgr(), d.kh.bgs(), d.kh.bgt(), d.kh.bgu(), d.kh.bgv(), d.kh.bgw(), d.kh.bgx(), d.kh.bgy(), d.kh.bgz(), d.kh.bha(), d.kh.bhb(), d.kh.bhc(), d.kh.bhd(), d.kh.bhe(), d.kh.bhf(), d.kh.bhg(), d.kh.bhh(), d.kh.bhi(), d.kh.bhj(), d.kh.bhk(), d.kh.bhl(), d.kh.bhm(), d.kh.bhn(), d.kh.bho(), d.kh.bhp()
	];
}
