/*
 * Holds a fixed pool of street-name strings, filled once during static initialization from the
 * d.kh accessors and wrapped, without copying, as an immutable array.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Extract.Simulation.AI;

public static class StreetNames
{
    /// <summary>
    /// Many accessors here also feed other tables: bab, chr, che and cif appear in
    /// PersonNames.Name3, bry and brz in Nouns, and cku, ckr and ckt as StreetType names, so one
    /// string can serve as a street name, a noun or a street type.
    /// </summary>
    public static ImmutableArray<string> Values { get; } = ImmutableCollectionsMarshal.AsImmutableArray(
        new[] { d.kh.cjv(), d.kh.cjw(), d.kh.cjx(), d.kh.cjy(), d.kh.cjz(), d.kh.cka(), d.kh.ckb(), d.kh.ckc(), d.kh.ckd(), d.kh.cke(), d.kh.ckf(), d.kh.ckg(), d.kh.ckh(), d.kh.cki(), d.kh.bgy(), d.kh.ckj(), d.kh.ckk(), d.kh.ckl(), d.kh.ckm(), d.kh.ckn(), d.kh.cko(), d.kh.ckp(), d.kh.ckq(), d.kh.ckr(), d.kh.bee(), d.kh.cks(), d.kh.ckt(), d.kh.cfj(), d.kh.cku(), d.kh.ckv(), d.kh.ckw(), d.kh.ckx(), d.kh.cky(), d.kh.ckz(), d.kh.bdu(), d.kh.bdq(), d.kh.cla(), d.kh.clb(), d.kh.clc(), d.kh.cld(), d.kh.cle(), d.kh.bdy(), d.kh.clf(), d.kh.clg(), d.kh.clh(), d.kh.cli(), d.kh.clj(), d.kh.clk(), d.kh.cll(), d.kh.clm(), d.kh.bhn(), d.kh.bab(), d.kh.chr(), d.kh.bek(), d.kh.bhh(), d.kh.cln(), d.kh.clo(), d.kh.clp(), d.kh.clq(), d.kh.bco(), d.kh.chv(), d.kh.clr(), d.kh.cls(), d.kh.cjk(), d.kh.clt(), d.kh.clu(), d.kh.clv(), d.kh.bel(), d.kh.axv(), d.kh.clw(), d.kh.clx(), d.kh.cly(), d.kh.clz(), d.kh.cma(), d.kh.bgp(), d.kh.cmb(), d.kh.cmc(), d.kh.cmd(), d.kh.cme(), d.kh.cmf(), d.kh.chz(), d.kh.cmg(), d.kh.bda(), d.kh.cjs(), d.kh.che(), d.kh.cmh(), d.kh.cif(), d.kh.bry(), d.kh.cgz(), d.kh.cmi(), d.kh.aqy(), d.kh.cmj(), d.kh.cmk(), d.kh.cml(), d.kh.cmm(), d.kh.cmn(), d.kh.cmo(), d.kh.bed(), d.kh.bew(), d.kh.brz() }
    );
}
