/*
 * Holds a fixed table of 100 noun strings, built once during static initialization by calling the
 * d.kh accessors in the listed order and exposing the result as an immutable array.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Extract.Simulation.AI;

public static class Nouns
{
    /// <summary>
    /// AsImmutableArray wraps the new array without copying it, and because no other reference to
    /// that array exists its contents stay fixed. The bro accessor appears twice, so a uniform pick
    /// returns its value twice as often as any other entry.
    /// </summary>
    public static ImmutableArray<string> Values { get; } = ImmutableCollectionsMarshal.AsImmutableArray(
        new[] { d.kh.brn(), d.kh.bro(), d.kh.brp(), d.kh.brq(), d.kh.brr(), d.kh.brs(), d.kh.brt(), d.kh.bru(), d.kh.brv(), d.kh.brw(), d.kh.brx(), d.kh.bry(), d.kh.brz(), d.kh.bsa(), d.kh.bsb(), d.kh.bsc(), d.kh.bsd(), d.kh.bse(), d.kh.bsf(), d.kh.bsg(), d.kh.bsh(), d.kh.bsi(), d.kh.bsj(), d.kh.bsk(), d.kh.bsl(), d.kh.bsm(), d.kh.bsn(), d.kh.bso(), d.kh.bsp(), d.kh.bsq(), d.kh.bsr(), d.kh.bss(), d.kh.bst(), d.kh.bsu(), d.kh.bsv(), d.kh.bsw(), d.kh.bsx(), d.kh.bsy(), d.kh.bsz(), d.kh.bta(), d.kh.btb(), d.kh.btc(), d.kh.btd(), d.kh.bte(), d.kh.btf(), d.kh.btg(), d.kh.bth(), d.kh.bti(), d.kh.btj(), d.kh.btk(), d.kh.btl(), d.kh.axy(), d.kh.btm(), d.kh.btn(), d.kh.bto(), d.kh.btp(), d.kh.btq(), d.kh.btr(), d.kh.bts(), d.kh.btt(), d.kh.btu(), d.kh.btv(), d.kh.btw(), d.kh.btx(), d.kh.bty(), d.kh.btz(), d.kh.bua(), d.kh.bub(), d.kh.buc(), d.kh.bud(), d.kh.bue(), d.kh.buf(), d.kh.bug(), d.kh.buh(), d.kh.bui(), d.kh.buj(), d.kh.buk(), d.kh.bul(), d.kh.bum(), d.kh.bun(), d.kh.buo(), d.kh.bup(), d.kh.bro(), d.kh.buq(), d.kh.bur(), d.kh.bus(), d.kh.but(), d.kh.buu(), d.kh.buv(), d.kh.buw(), d.kh.bux(), d.kh.buy(), d.kh.buz(), d.kh.bva(), d.kh.bvb(), d.kh.bvc(), d.kh.bvd(), d.kh.bve(), d.kh.bvf(), d.kh.bvg() }
    );
}
