/*
 * Decodes a numeric bit field into a set of activity template flags by testing five fixed bits in
 * turn.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.PcLaw2021.Legacy;

internal static class ActivityTemplateFlags
{
	public static ImmutableHashSet<ActivityTemplateFlag> Parse(long Input)
	{
		List<ActivityTemplateFlag> Output = [];

		foreach (var (Bit, Flag) in Array.Empty<(int Bit, ActivityTemplateFlag Flag)>()
			.Append((1, ActivityTemplateFlag.Summarize))
			.Append((2, ActivityTemplateFlag.Unknown_2))
			.Append((4, ActivityTemplateFlag.TimeActivityTemplate))
			.Append((8, ActivityTemplateFlag.ExpenseActivityTemplate))
			.Append((16, ActivityTemplateFlag.SummarizeIfNoExtraText))
			)
		{
			// For example, 9 (binary 1001) matches bits 1 and 8, giving Summarize and
			// ExpenseActivityTemplate. An input of 0 gives an empty set, and bits above 16 are
			// ignored.
			if ((Input & Bit) != 0)
			{
				Output.Add(Flag);
			}
		}

		return [.. Output];
	}
}
