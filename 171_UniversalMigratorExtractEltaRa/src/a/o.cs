// Stand-in for the hidden text table o (the id prefixes of the EltaRa note agents): the original table
// is not in this repository, so every accessor returns string.Empty.
namespace UniversalMigrator.Extract.EltaRa.Agents;

internal static class o
{
	internal static string ContactOutcomeNote() => string.Empty;

	internal static string NoteValue() => string.Empty;

	internal static string MatterActionNote() => string.Empty;

	internal static string ItemZero() => string.Empty;
}
