namespace UniversalMigrator.Extract.Abacus.Legacy;

/// <summary>
/// The Abacus database: the readers of the record types that the agents and caches list. Every
/// reader names its tables under the schema that the detector finds.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	public required SchemaDetector SchemaDetector { protected get; init; }

	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ SchemaDetector, ColumnConfiguration.ListAsync },
		{ SchemaDetector, Communication.ListAsync },
		{ SchemaDetector, Contact.ListAsync },
		{ SchemaDetector, Document.ListAsync },
		{ SchemaDetector, EventEntry.ListAsync },
		{ SchemaDetector, LawCode.ListAsync },
		{ SchemaDetector, Matter.ListAsync },
		{ SchemaDetector, Note.ListAsync },
		{ SchemaDetector, Relationship.ListAsync },
		{ SchemaDetector, User.ListAsync },
		{ SchemaDetector, UserGroup.ListAsync },
	};
}

/// <summary>
/// The schema that holds the most tables, as its bare name: the readers put it before their table
/// names themselves ("{Schema}.operators", "[{Schema}].[Contact]"), where the popular detector gives
/// it bracketed and followed by a dot.
/// </summary>
internal class SchemaDetector : LegacyDatabasePopularSchemaDetector
{
	protected override async Task<string?> GetValueAsync()
	{
		var Prefix = await base.GetValueAsync().ConfigureAwait(false);

		return Prefix is ['[', .. var Name, ']', '.'] ? Name : Prefix;
	}
}
