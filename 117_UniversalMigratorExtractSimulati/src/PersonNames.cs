/*
 * Supplies fixed string pools for person names: Name1 and Name2 each come in an _F and an _M pool,
 * and Name3 is a single pool. Each pool is filled once during static initialization from d.kh
 * accessor calls and exposed as an immutable array that wraps the freshly built array without
 * copying. The Gender enum sits beside them, and the _F and _M suffixes echo its two members, but
 * no code here links them. The pools overlap heavily, so the same string can come out of several
 * of them.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Two-valued enum; Female, being zero, is what default(Gender) yields.
/// </summary>
public enum Gender
{
    Female,
    Male
}

/// <summary>
/// Static holder only; every pool is a get-only auto-property, so callers cannot replace an array,
/// and the immutable wrapper stops them from editing one.
/// </summary>
public static class PersonNames
{
    /// <summary>
    /// Built from 100 d.kh accessor calls, all distinct. AsImmutableArray wraps the fresh array
    /// without copying, and since nothing else holds a reference to it, its contents stay fixed.
    /// </summary>
    public static ImmutableArray<string> Name1_F { get; } = ImmutableCollectionsMarshal.AsImmutableArray(
        new[] { d.kh.bvh(), d.kh.bvi(), d.kh.bvj(), d.kh.bvk(), d.kh.atn(), d.kh.bvl(), d.kh.bvm(), d.kh.bvn(), d.kh.bvo(), d.kh.bvp(), d.kh.bvq(), d.kh.bvr(), d.kh.bvs(), d.kh.bvt(), d.kh.bvu(), d.kh.bvv(), d.kh.bvw(), d.kh.bvx(), d.kh.bvy(), d.kh.bvz(), d.kh.bwa(), d.kh.bwb(), d.kh.bwc(), d.kh.bwd(), d.kh.bwe(), d.kh.bwf(), d.kh.bwg(), d.kh.bwh(), d.kh.bwi(), d.kh.bwj(), d.kh.bwk(), d.kh.bwl(), d.kh.bwm(), d.kh.bwn(), d.kh.bwo(), d.kh.bwp(), d.kh.bwq(), d.kh.bwr(), d.kh.bws(), d.kh.bwt(), d.kh.bwu(), d.kh.bwv(), d.kh.bww(), d.kh.bwx(), d.kh.bwy(), d.kh.bwz(), d.kh.bxa(), d.kh.bxb(), d.kh.bxc(), d.kh.bxd(), d.kh.bxe(), d.kh.bxf(), d.kh.bxg(), d.kh.bxh(), d.kh.bxi(), d.kh.bxj(), d.kh.bxk(), d.kh.bxl(), d.kh.bxm(), d.kh.bxn(), d.kh.bxo(), d.kh.bxp(), d.kh.bxq(), d.kh.bxr(), d.kh.bxs(), d.kh.bxt(), d.kh.bxu(), d.kh.bek(), d.kh.bxv(), d.kh.bxw(), d.kh.bxx(), d.kh.bxy(), d.kh.bxz(), d.kh.bya(), d.kh.byb(), d.kh.byc(), d.kh.byd(), d.kh.bye(), d.kh.byf(), d.kh.byg(), d.kh.byh(), d.kh.byi(), d.kh.byj(), d.kh.byk(), d.kh.byl(), d.kh.bym(), d.kh.byn(), d.kh.byo(), d.kh.byp(), d.kh.byq(), d.kh.byr(), d.kh.bgf(), d.kh.bys(), d.kh.byt(), d.kh.byu(), d.kh.byv(), d.kh.byw(), d.kh.byx(), d.kh.byy(), d.kh.byz() }
    );

    /// <summary>
    /// Male counterpart of Name1_F; every accessor in it is distinct, so a uniform pick gives each
    /// entry the same weight.
    /// </summary>
    public static ImmutableArray<string> Name1_M { get; } = ImmutableCollectionsMarshal.AsImmutableArray(
        new[] { d.kh.bza(), d.kh.bzb(), d.kh.bzc(), d.kh.bzd(), d.kh.bze(), d.kh.bzf(), d.kh.bzg(), d.kh.bzh(), d.kh.bzi(), d.kh.bzj(), d.kh.bzk(), d.kh.bzl(), d.kh.bzm(), d.kh.bzn(), d.kh.bzo(), d.kh.bzp(), d.kh.bzq(), d.kh.bzr(), d.kh.bzs(), d.kh.bzt(), d.kh.bzu(), d.kh.bzv(), d.kh.bzw(), d.kh.bzx(), d.kh.bbz(), d.kh.bzy(), d.kh.bzz(), d.kh.caa(), d.kh.cab(), d.kh.cac(), d.kh.cad(), d.kh.cae(), d.kh.caf(), d.kh.cag(), d.kh.cah(), d.kh.cai(), d.kh.caj(), d.kh.cak(), d.kh.cal(), d.kh.cam(), d.kh.can(), d.kh.cao(), d.kh.caq(), d.kh.car(), d.kh.cas(), d.kh.cat(), d.kh.cau(), d.kh.cav(), d.kh.caw(), d.kh.cax(), d.kh.cay(), d.kh.bki(), d.kh.caz(), d.kh.cba(), d.kh.cbb(), d.kh.cbc(), d.kh.cbd(), d.kh.cbe(), d.kh.cbf(), d.kh.cbg(), d.kh.cbh(), d.kh.cbi(), d.kh.cbj(), d.kh.cbk(), d.kh.cbl(), d.kh.cbm(), d.kh.cbn(), d.kh.cbo(), d.kh.cbp(), d.kh.cbq(), d.kh.cbr(), d.kh.cbs(), d.kh.cbt(), d.kh.cbu(), d.kh.cbv(), d.kh.cbw(), d.kh.cbx(), d.kh.bfz(), d.kh.cby(), d.kh.cbz(), d.kh.cca(), d.kh.ccb(), d.kh.ccc(), d.kh.ccd(), d.kh.cce(), d.kh.ccf(), d.kh.ccg(), d.kh.cch(), d.kh.cci(), d.kh.ccj(), d.kh.cck(), d.kh.ccl(), d.kh.ccm(), d.kh.ccn(), d.kh.cco(), d.kh.ccp(), d.kh.ccq(), d.kh.ccr(), d.kh.ccs(), d.kh.cct() }
    );

    /// <summary>
    /// Three accessors appear twice (cde, ced and cfl), so under a uniform pick those values come
    /// up twice as often as the rest. Many entries, such as bvi, bvy and bwe, also appear in
    /// Name1_F, so a Name1_F draw and a Name2_F draw can yield the same string.
    /// </summary>
    public static ImmutableArray<string> Name2_F { get; } = ImmutableCollectionsMarshal.AsImmutableArray(
        new[] { d.kh.ccu(), d.kh.ccv(), d.kh.ccw(), d.kh.bvi(), d.kh.ccx(), d.kh.ccy(), d.kh.ban(), d.kh.ccz(), d.kh.cda(), d.kh.cdb(), d.kh.cdc(), d.kh.cdd(), d.kh.cde(), d.kh.cde(), d.kh.bvy(), d.kh.cdf(), d.kh.cdg(), d.kh.bvz(), d.kh.cdh(), d.kh.cdi(), d.kh.bwe(), d.kh.cdj(), d.kh.cdk(), d.kh.cdl(), d.kh.bwm(), d.kh.cdm(), d.kh.cdn(), d.kh.bwn(), d.kh.cdo(), d.kh.bwq(), d.kh.cdp(), d.kh.cdq(), d.kh.cdr(), d.kh.bcm(), d.kh.bwr(), d.kh.cds(), d.kh.cdt(), d.kh.bwt(), d.kh.cdu(), d.kh.cdv(), d.kh.cdw(), d.kh.atk(), d.kh.bww(), d.kh.cdx(), d.kh.cdy(), d.kh.cdz(), d.kh.cea(), d.kh.ceb(), d.kh.cec(), d.kh.bxb(), d.kh.ced(), d.kh.ced(), d.kh.cee(), d.kh.cef(), d.kh.ceg(), d.kh.ceh(), d.kh.cei(), d.kh.cej(), d.kh.cek(), d.kh.cel(), d.kh.cem(), d.kh.cen(), d.kh.ceo(), d.kh.bxv(), d.kh.bxx(), d.kh.byd(), d.kh.cep(), d.kh.byf(), d.kh.byg(), d.kh.ceq(), d.kh.byh(), d.kh.cer(), d.kh.ces(), d.kh.cet(), d.kh.ceu(), d.kh.cev(), d.kh.cew(), d.kh.cex(), d.kh.cey(), d.kh.bym(), d.kh.byn(), d.kh.cez(), d.kh.cfa(), d.kh.cfb(), d.kh.cfc(), d.kh.cfd(), d.kh.byx(), d.kh.cfe(), d.kh.cff(), d.kh.byy(), d.kh.cfg(), d.kh.cfh(), d.kh.cfi(), d.kh.cfj(), d.kh.cfk(), d.kh.cfl(), d.kh.cfl(), d.kh.cfm(), d.kh.cfn(), d.kh.cfo() }
    );

    /// <summary>
    /// Starts with the same ten accessors as Name1_M (bza through bzj) and reuses many more of its
    /// entries, so Name1_M and Name2_M draws can yield the same string; bda also appears in
    /// StreetNames.
    /// </summary>
    public static ImmutableArray<string> Name2_M { get; } = ImmutableCollectionsMarshal.AsImmutableArray(
        new[] { d.kh.bza(), d.kh.bzb(), d.kh.bzc(), d.kh.bzd(), d.kh.bze(), d.kh.bzf(), d.kh.bzg(), d.kh.bzh(), d.kh.bzi(), d.kh.bzj(), d.kh.cfp(), d.kh.cfq(), d.kh.bzm(), d.kh.bzo(), d.kh.cfr(), d.kh.bzq(), d.kh.bzr(), d.kh.bzt(), d.kh.cfs(), d.kh.cft(), d.kh.cfu(), d.kh.bzu(), d.kh.bzv(), d.kh.cfv(), d.kh.bzw(), d.kh.cfw(), d.kh.bbz(), d.kh.bzy(), d.kh.bzz(), d.kh.cfx(), d.kh.cab(), d.kh.cac(), d.kh.cad(), d.kh.cfy(), d.kh.cae(), d.kh.caf(), d.kh.cah(), d.kh.cai(), d.kh.bda(), d.kh.caj(), d.kh.cak(), d.kh.cfz(), d.kh.cal(), d.kh.cga(), d.kh.cgb(), d.kh.cgc(), d.kh.cam(), d.kh.can(), d.kh.cao(), d.kh.car(), d.kh.cat(), d.kh.caw(), d.kh.cay(), d.kh.cba(), d.kh.cgd(), d.kh.cbd(), d.kh.cbf(), d.kh.cbh(), d.kh.cbi(), d.kh.cbj(), d.kh.cge(), d.kh.cbk(), d.kh.cbl(), d.kh.cgf(), d.kh.cgg(), d.kh.cgh(), d.kh.cbn(), d.kh.cbo(), d.kh.cgi(), d.kh.cgj(), d.kh.cgk(), d.kh.cbq(), d.kh.cgl(), d.kh.cbs(), d.kh.cbu(), d.kh.cbv(), d.kh.cbw(), d.kh.bfz(), d.kh.cbz(), d.kh.cca(), d.kh.ccc(), d.kh.ccd(), d.kh.cce(), d.kh.ccf(), d.kh.ccg(), d.kh.cch(), d.kh.cci(), d.kh.cck(), d.kh.ccl(), d.kh.ccm(), d.kh.ccn(), d.kh.cgm(), d.kh.cco(), d.kh.ccp(), d.kh.bgx(), d.kh.ccq(), d.kh.cgn(), d.kh.ccr(), d.kh.cgo(), d.kh.cct() }
    );

    /// <summary>
    /// Has no _F or _M variant. It shares accessors with other tables: cao and ccg also sit in both
    /// male pools, cfp in Name2_M, bxp in Name1_F, and bab, chr, che, cif and bgp in StreetNames,
    /// so a value here may also turn up as a street name.
    /// </summary>
    public static ImmutableArray<string> Name3 { get; } = ImmutableCollectionsMarshal.AsImmutableArray(
        new[] { d.kh.bab(), d.kh.cgp(), d.kh.cgq(), d.kh.cgr(), d.kh.cgs(), d.kh.cgt(), d.kh.cfp(), d.kh.cgu(), d.kh.ati(), d.kh.cgv(), d.kh.cgw(), d.kh.cgx(), d.kh.cgy(), d.kh.cgz(), d.kh.cha(), d.kh.ava(), d.kh.chb(), d.kh.chc(), d.kh.chd(), d.kh.che(), d.kh.chf(), d.kh.chg(), d.kh.chh(), d.kh.chi(), d.kh.chj(), d.kh.chk(), d.kh.chl(), d.kh.chm(), d.kh.atm(), d.kh.atl(), d.kh.chn(), d.kh.cho(), d.kh.chp(), d.kh.chq(), d.kh.chr(), d.kh.chs(), d.kh.cht(), d.kh.bdq(), d.kh.cao(), d.kh.chu(), d.kh.chv(), d.kh.chw(), d.kh.bxp(), d.kh.chx(), d.kh.chy(), d.kh.chz(), d.kh.cia(), d.kh.ayb(), d.kh.cib(), d.kh.cic(), d.kh.cid(), d.kh.cie(), d.kh.cif(), d.kh.cig(), d.kh.cih(), d.kh.cii(), d.kh.cij(), d.kh.cik(), d.kh.cil(), d.kh.cim(), d.kh.cin(), d.kh.cio(), d.kh.cip(), d.kh.ciq(), d.kh.cir(), d.kh.cis(), d.kh.cit(), d.kh.ciu(), d.kh.civ(), d.kh.ciw(), d.kh.cix(), d.kh.ciy(), d.kh.ciz(), d.kh.cja(), d.kh.cjb(), d.kh.cjc(), d.kh.cjd(), d.kh.cje(), d.kh.cjf(), d.kh.cjg(), d.kh.cjh(), d.kh.cji(), d.kh.cjj(), d.kh.ccg(), d.kh.cjk(), d.kh.cjl(), d.kh.bgp(), d.kh.ccl(), d.kh.cjm(), d.kh.cjn(), d.kh.cjo(), d.kh.cjp(), d.kh.cjq(), d.kh.cjr(), d.kh.atb(), d.kh.cjs(), d.kh.bhh(), d.kh.cjt(), d.kh.cju(), d.kh.baa() }
    );
}
