/*
 * Builds one read-only set of strings for membership checks, filled from a run of StringCache
 * lookups. The set is created once, when the class is first used, and is never changed afterwards.
 * Callers only read Values, for example with Contains, and every instance of the program shares
 * that same set.
 */
using System.Collections.Frozen;
using Extensions;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Being static, the class holds no per-instance state, and Values is the only member it exposes.
/// </summary>
public static class Adjectives {
	/// <summary>
	/// The set takes the hundred StringCache results numbered 80 through 179. Because it compares
	/// with InvariantCultureIgnoreCase, the same text in different casing counts as one entry, and
	/// a lookup such as Contains ignores case, so "X" and "x" both match. The result does not
	/// depend on the current culture. Duplicates collapse into a single entry, so Count can be
	/// lower than one hundred. FrozenSet spends more time when it is built so that later lookups
	/// are fast, which suits this build-once, read-many pattern.
	/// </summary>
	public static FrozenSet<string> Values { get; } = FrozenSet.Create(
		StringComparer.InvariantCultureIgnoreCase,
		[
			StringCache.GetString80(),
			StringCache.GetString81(),
			StringCache.GetString82(),
			StringCache.GetString83(),
			StringCache.GetString84(),
			StringCache.GetString85(),
			StringCache.GetString86(),
			StringCache.GetString87(),
			StringCache.GetString88(),
			StringCache.GetString89(),
			StringCache.GetString90(),
			StringCache.GetString91(),
			StringCache.GetString92(),
			StringCache.GetString93(),
			StringCache.GetString94(),
			StringCache.GetString95(),
			StringCache.GetString96(),
			StringCache.GetString97(),
			StringCache.GetString98(),
			StringCache.GetString99(),
			StringCache.GetString100(),
			StringCache.GetString101(),
			StringCache.GetString102(),
			StringCache.GetString103(),
			StringCache.GetString104(),
			StringCache.GetString105(),
			StringCache.GetString106(),
			StringCache.GetString107(),
			StringCache.GetString108(),
			StringCache.GetString109(),
			StringCache.GetString110(),
			StringCache.GetString111(),
			StringCache.GetString112(),
			StringCache.GetString113(),
			StringCache.GetString114(),
			StringCache.GetString115(),
			StringCache.GetString116(),
			StringCache.GetString117(),
			StringCache.GetString118(),
			StringCache.GetString119(),
			StringCache.GetString120(),
			StringCache.GetString121(),
			StringCache.GetString122(),
			StringCache.GetString123(),
			StringCache.GetString124(),
			StringCache.GetString125(),
			StringCache.GetString126(),
			StringCache.GetString127(),
			StringCache.GetString128(),
			StringCache.GetString129(),
			StringCache.GetString130(),
			StringCache.GetString131(),
			StringCache.GetString132(),
			StringCache.GetString133(),
			StringCache.GetString134(),
			StringCache.GetString135(),
			StringCache.GetString136(),
			StringCache.GetString137(),
			StringCache.GetString138(),
			StringCache.GetString139(),
			StringCache.GetString140(),
			StringCache.GetString141(),
			StringCache.GetString142(),
			StringCache.GetString143(),
			StringCache.GetString144(),
			StringCache.GetString145(),
			StringCache.GetString146(),
			StringCache.GetString147(),
			StringCache.GetString148(),
			StringCache.GetString149(),
			StringCache.GetString150(),
			StringCache.GetString151(),
			StringCache.GetString152(),
			StringCache.GetString153(),
			StringCache.GetString154(),
			StringCache.GetString155(),
			StringCache.GetString156(),
			StringCache.GetString157(),
			StringCache.GetString158(),
			StringCache.GetString159(),
			StringCache.GetString160(),
			StringCache.GetString161(),
			StringCache.GetString162(),
			StringCache.GetString163(),
			StringCache.GetString164(),
			StringCache.GetString165(),
			StringCache.GetString166(),
			StringCache.GetString167(),
			StringCache.GetString168(),
			StringCache.GetString169(),
			StringCache.GetString170(),
			StringCache.GetString171(),
			StringCache.GetString172(),
			StringCache.GetString173(),
			StringCache.GetString174(),
			StringCache.GetString175(),
			StringCache.GetString176(),
			StringCache.GetString177(),
			StringCache.GetString178(),
			StringCache.GetString179()
		]);
}
