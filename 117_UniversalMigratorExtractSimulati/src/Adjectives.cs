/*
 * Holds a fixed list of 100 strings, each produced by its own d.kh call, exposed as one immutable
 * array.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Simulation.AI;

public static class Adjectives
{
	/// <summary>
	/// The collection expression runs the calls once, during static initialization, and the
	/// getter-only property returns that same ImmutableArray on every read. Callers cannot add,
	/// remove or reorder entries, so positions stay stable for anything that indexes into it.
	/// </summary>
	public static ImmutableArray<string> Values { get; } =
	[
		d.kh.awf(), d.kh.awg(), d.kh.awh(), d.kh.awi(), d.kh.awj(), d.kh.awk(), d.kh.awl(), d.kh.awm(), d.kh.awn(), d.kh.awo(), d.kh.awp(), d.kh.awq(), d.kh.awr(), d.kh.aws(), d.kh.awt(), d.kh.awu(), d.kh.awv(), d.kh.aww(), d.kh.awx(), d.kh.awy(), d.kh.awz(), d.kh.axa(), d.kh.axb(), d.kh.axc(), d.kh.axd(), d.kh.axe(), d.kh.axf(), d.kh.axg(), d.kh.axh(), d.kh.axi(), d.kh.axj(), d.kh.axk(), d.kh.axl(), d.kh.axm(), d.kh.axn(), d.kh.axo(), d.kh.axp(), d.kh.axq(), d.kh.axr(), d.kh.axs(), d.kh.axt(), d.kh.axu(), d.kh.axv(), d.kh.axw(), d.kh.axx(), d.kh.axy(), d.kh.axz(), d.kh.aya(), d.kh.ayb(), d.kh.ayc(), d.kh.ayd(), d.kh.aye(), d.kh.ayf(), d.kh.ayg(), d.kh.ayh(), d.kh.ayi(), d.kh.ayj(), d.kh.ayk(), d.kh.ayl(), d.kh.aym(), d.kh.ayn(), d.kh.ayo(), d.kh.ayp(), d.kh.ayq(), d.kh.ayr(), d.kh.ays(), d.kh.ayt(), d.kh.ayu(), d.kh.ayv(), d.kh.ayw(), d.kh.ayx(), d.kh.ayy(), d.kh.ayz(), d.kh.aza(), d.kh.azb(), d.kh.azc(), d.kh.azd(), d.kh.aze(), d.kh.azf(), d.kh.azg(), d.kh.azh(), d.kh.azi(), d.kh.azj(), d.kh.azk(), d.kh.azl(), d.kh.azm(), d.kh.azn(), d.kh.azo(), d.kh.azp(), d.kh.azq(), d.kh.azr(), d.kh.azs(), d.kh.azt(), d.kh.azu(), d.kh.azv(), d.kh.azw(), d.kh.azx(), d.kh.azy(), d.kh.azz(), d.kh.baa()
	];
}
