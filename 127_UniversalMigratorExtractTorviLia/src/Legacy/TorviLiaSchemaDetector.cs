namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>
/// The schema that holds most tables, as its bare name: the rows of this part quote it and join the
/// table names to it themselves, so the bracketed prefix that the shared detector gives ("[dbo].")
/// is taken apart ("dbo"). No schema found gives null.
/// </summary>
internal class TorviLiaSchemaDetector : LegacyDatabasePopularSchemaDetector
{
	protected override async Task<string?> GetValueAsync()
	{
		var Prefix = await base.GetValueAsync();

		// "[a]]b]." is the schema a]b.
		return Prefix is { Length: > 3 } && Prefix.StartsWith('[') && Prefix.EndsWith("].")
			? Prefix[1..^2].Replace("]]", "]")
			: Prefix;
	}
}
