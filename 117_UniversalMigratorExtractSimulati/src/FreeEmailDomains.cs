/*
 * Holds 34 strings from consecutive d.kh calls as one immutable array, built once at class
 * initialization and returned unchanged on every read, so indices stay stable.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Simulation.AI;

public static class FreeEmailDomains
{
	public static ImmutableArray<string> Values { get; } =
	[
		d.kh.bqf(), d.kh.bqg(), d.kh.bqh(), d.kh.bqi(), d.kh.bqj(), d.kh.bqk(), d.kh.bql(), d.kh.bqm(), d.kh.bqn(), d.kh.bqo(), d.kh.bqp(), d.kh.bqq(), d.kh.bqr(), d.kh.bqs(), d.kh.bqt(), d.kh.bqu(), d.kh.bqv(), d.kh.bqw(), d.kh.bqx(), d.kh.bqy(), d.kh.bqz(), d.kh.bra(), d.kh.brb(), d.kh.brc(), d.kh.brd(), d.kh.bre(), d.kh.brf(), d.kh.brg(), d.kh.brh(), d.kh.bri(), d.kh.brj(), d.kh.brk(), d.kh.brl(), d.kh.brm()
	];
}
