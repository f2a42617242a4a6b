/*
 * Defines a street-type value that pairs a full name with an abbreviation, plus a fixed pool of
 * such pairs. The pool is built once during static initialization: each entry is a StreetType
 * whose two strings come from d.kh accessor calls, and the resulting array is wrapped as an
 * immutable array without copying. Several names reuse accessors that also feed StreetNames, Nouns
 * or PersonNames.Name3, so the same string can appear both as a street type and in those other
 * tables.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Being a record, two instances with equal Name and Abbreviation compare equal and hash alike, and
/// with-expressions produce modified copies; the init-only setters keep an instance fixed once it
/// is built.
/// </summary>
public record StreetType
{
    /// <summary>
    /// Marked required, so an object initializer that leaves it out does not compile; every pool
    /// entry below sets it from a d.kh accessor.
    /// </summary>
    public required string Name { get; init; }

    /// <summary>
    /// Also required. In several pool entries it is filled by the very same accessor as Name (cni,
    /// cos, btu, cpo and others), so for those entries the abbreviation equals the full name.
    /// </summary>
    public required string Abbreviation { get; init; }
}

/// <summary>
/// Static holder for the pool; its only member is a get-only property, so the array cannot be
/// swapped out at run time.
/// </summary>
public static class StreetTypes
{
    /// <summary>
    /// Entries are built in the listed order, so each index holds the same pair on every run; with
    /// a Dice created from the same seed and given the same sequence of calls, Pick over this array
    /// returns the same StreetType. Names taken from other tables include cku, ckr, ckt, clg, clc,
    /// clp, cmj, cmf and ckb from StreetNames; bsh, bss, btu and brq from Nouns; chr from both
    /// StreetNames and Name3; and atl from Name3. Because StreetType is a record, two entries
    /// holding equal strings would compare equal even though they are separate objects.
    /// </summary>
    public static ImmutableArray<StreetType> Values { get; } = ImmutableCollectionsMarshal.AsImmutableArray(
        new[]
        {
            new StreetType { Name = d.kh.cmt(), Abbreviation = d.kh.cmu() },
            new StreetType { Name = d.kh.cmv(), Abbreviation = d.kh.cmw() },
            new StreetType { Name = d.kh.cmx(), Abbreviation = d.kh.cmy() },
            new StreetType { Name = d.kh.cmz(), Abbreviation = d.kh.cna() },
            new StreetType { Name = d.kh.cnb(), Abbreviation = d.kh.cnc() },
            new StreetType { Name = d.kh.cnd(), Abbreviation = d.kh.cne() },
            new StreetType { Name = d.kh.cnf(), Abbreviation = d.kh.cng() },
            new StreetType { Name = d.kh.cku(), Abbreviation = d.kh.cnh() },
            new StreetType { Name = d.kh.cni(), Abbreviation = d.kh.cni() },
            new StreetType { Name = d.kh.cnj(), Abbreviation = d.kh.cnk() },
            new StreetType { Name = d.kh.cnl(), Abbreviation = d.kh.cnm() },
            new StreetType { Name = d.kh.cnn(), Abbreviation = d.kh.cno() },
            new StreetType { Name = d.kh.awy(), Abbreviation = d.kh.cnp() },
            new StreetType { Name = d.kh.cnq(), Abbreviation = d.kh.cnr() },
            new StreetType { Name = d.kh.cns(), Abbreviation = d.kh.cnt() },
            new StreetType { Name = d.kh.cnu(), Abbreviation = d.kh.cnv() },
            new StreetType { Name = d.kh.cnw(), Abbreviation = d.kh.cnx() },
            new StreetType { Name = d.kh.cny(), Abbreviation = d.kh.cnz() },
            new StreetType { Name = d.kh.coa(), Abbreviation = d.kh.cob() },
            new StreetType { Name = d.kh.coc(), Abbreviation = d.kh.cod() },
            new StreetType { Name = d.kh.coe(), Abbreviation = d.kh.cof() },
            new StreetType { Name = d.kh.cog(), Abbreviation = d.kh.coh() },
            new StreetType { Name = d.kh.coi(), Abbreviation = d.kh.coj() },
            new StreetType { Name = d.kh.cok(), Abbreviation = d.kh.col() },
            new StreetType { Name = d.kh.com(), Abbreviation = d.kh.con() },
            new StreetType { Name = d.kh.coo(), Abbreviation = d.kh.cop() },
            new StreetType { Name = d.kh.coq(), Abbreviation = d.kh.cor() },
            new StreetType { Name = d.kh.cos(), Abbreviation = d.kh.cos() },
            new StreetType { Name = d.kh.cot(), Abbreviation = d.kh.cou() },
            new StreetType { Name = d.kh.atl(), Abbreviation = d.kh.cov() },
            new StreetType { Name = d.kh.cow(), Abbreviation = d.kh.cox() },
            new StreetType { Name = d.kh.coy(), Abbreviation = d.kh.coz() },
            new StreetType { Name = d.kh.cpa(), Abbreviation = d.kh.cpb() },
            new StreetType { Name = d.kh.cpc(), Abbreviation = d.kh.cpd() },
            new StreetType { Name = d.kh.chr(), Abbreviation = d.kh.cpe() },
            new StreetType { Name = d.kh.cpf(), Abbreviation = d.kh.cpg() },
            new StreetType { Name = d.kh.cph(), Abbreviation = d.kh.cpi() },
            new StreetType { Name = d.kh.ckr(), Abbreviation = d.kh.cpj() },
            new StreetType { Name = d.kh.cpk(), Abbreviation = d.kh.cpl() },
            new StreetType { Name = d.kh.cpm(), Abbreviation = d.kh.cpn() },
            new StreetType { Name = d.kh.btu(), Abbreviation = d.kh.btu() },
            new StreetType { Name = d.kh.cpo(), Abbreviation = d.kh.cpo() },
            new StreetType { Name = d.kh.cpp(), Abbreviation = d.kh.cpq() },
            new StreetType { Name = d.kh.clg(), Abbreviation = d.kh.cpr() },
            new StreetType { Name = d.kh.cps(), Abbreviation = d.kh.cps() },
            new StreetType { Name = d.kh.cpt(), Abbreviation = d.kh.cpu() },
            new StreetType { Name = d.kh.cpv(), Abbreviation = d.kh.cpw() },
            new StreetType { Name = d.kh.cpx(), Abbreviation = d.kh.cpx() },
            new StreetType { Name = d.kh.cpy(), Abbreviation = d.kh.cpz() },
            new StreetType { Name = d.kh.ckb(), Abbreviation = d.kh.ckb() },
            new StreetType { Name = d.kh.cqa(), Abbreviation = d.kh.cqb() },
            new StreetType { Name = d.kh.cqc(), Abbreviation = d.kh.cqc() },
            new StreetType { Name = d.kh.cqd(), Abbreviation = d.kh.cqd() },
            new StreetType { Name = d.kh.cqe(), Abbreviation = d.kh.cqe() },
            new StreetType { Name = d.kh.bsh(), Abbreviation = d.kh.cqf() },
            new StreetType { Name = d.kh.cqg(), Abbreviation = d.kh.cqh() },
            new StreetType { Name = d.kh.cqi(), Abbreviation = d.kh.cqj() },
            new StreetType { Name = d.kh.bss(), Abbreviation = d.kh.cqk() },
            new StreetType { Name = d.kh.cql(), Abbreviation = d.kh.cqm() },
            new StreetType { Name = d.kh.cqn(), Abbreviation = d.kh.cqo() },
            new StreetType { Name = d.kh.cqp(), Abbreviation = d.kh.cqq() },
            new StreetType { Name = d.kh.cqr(), Abbreviation = d.kh.cqr() },
            new StreetType { Name = d.kh.cqs(), Abbreviation = d.kh.cqt() },
            new StreetType { Name = d.kh.clc(), Abbreviation = d.kh.cqu() },
            new StreetType { Name = d.kh.cqv(), Abbreviation = d.kh.cqv() },
            new StreetType { Name = d.kh.ckt(), Abbreviation = d.kh.cqw() },
            new StreetType { Name = d.kh.cqx(), Abbreviation = d.kh.cqy() },
            new StreetType { Name = d.kh.cqz(), Abbreviation = d.kh.cra() },
            new StreetType { Name = d.kh.crb(), Abbreviation = d.kh.crb() },
            new StreetType { Name = d.kh.crc(), Abbreviation = d.kh.crc() },
            new StreetType { Name = d.kh.crd(), Abbreviation = d.kh.cre() },
            new StreetType { Name = d.kh.clp(), Abbreviation = d.kh.crf() },
            new StreetType { Name = d.kh.crg(), Abbreviation = d.kh.crh() },
            new StreetType { Name = d.kh.cri(), Abbreviation = d.kh.cri() },
            new StreetType { Name = d.kh.crj(), Abbreviation = d.kh.crk() },
            new StreetType { Name = d.kh.crl(), Abbreviation = d.kh.crm() },
            new StreetType { Name = d.kh.crn(), Abbreviation = d.kh.cro() },
            new StreetType { Name = d.kh.cmj(), Abbreviation = d.kh.crp() },
            new StreetType { Name = d.kh.crq(), Abbreviation = d.kh.crr() },
            new StreetType { Name = d.kh.crs(), Abbreviation = d.kh.crt() },
            new StreetType { Name = d.kh.cru(), Abbreviation = d.kh.crv() },
            new StreetType { Name = d.kh.crw(), Abbreviation = d.kh.crx() },
            new StreetType { Name = d.kh.cry(), Abbreviation = d.kh.crz() },
            new StreetType { Name = d.kh.csa(), Abbreviation = d.kh.csb() },
            new StreetType { Name = d.kh.cmf(), Abbreviation = d.kh.csc() },
            new StreetType { Name = d.kh.csd(), Abbreviation = d.kh.cse() },
            new StreetType { Name = d.kh.csf(), Abbreviation = d.kh.csg() },
            new StreetType { Name = d.kh.csh(), Abbreviation = d.kh.csi() },
            new StreetType { Name = d.kh.csj(), Abbreviation = d.kh.csk() },
            new StreetType { Name = d.kh.csl(), Abbreviation = d.kh.csl() },
            new StreetType { Name = d.kh.brq(), Abbreviation = d.kh.brq() },
            new StreetType { Name = d.kh.csm(), Abbreviation = d.kh.csn() }
        }
    );
}
