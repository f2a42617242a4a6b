// Text table: its text is not in this repository. Each word list holds its own name (nameof) as its
// one entry, so a draw from it still gives a word; no text of the outside product is written here.
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The word lists that employer names are built from and that work e-mail hosts leave off.
/// </summary>
public static class CompanyStrings
{
	public static ImmutableArray<string> Adjectives { get; } = [nameof(Adjectives)];

	public static ImmutableArray<string> Industry1 { get; } = [nameof(Industry1)];

	public static ImmutableArray<string> CompanyTypeAbbreviation { get; } = [nameof(CompanyTypeAbbreviation)];

	public static ImmutableArray<string> CompanyTypeName { get; } = [nameof(CompanyTypeName)];
}
