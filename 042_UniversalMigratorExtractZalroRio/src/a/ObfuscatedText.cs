// Stand-in for the hidden text table ObfuscatedText (the id suffixes of the ZalroRio agents): the
// original table is not in this repository, so every accessor returns string.Empty.
namespace UniversalMigrator.Extract.ZalroRio;

internal static class ObfuscatedText
{
	internal static string NoteIdSuffix() => string.Empty;
}
