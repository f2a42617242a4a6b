namespace UniversalMigrator.Extract.Proclaim.Legacy;

/// <summary>
/// The Proclaim database: the readers of the record types that the agents and caches list. The
/// readers whose queries name their tables take the schema that the detector finds.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	public required LegacyDatabasePopularSchemaDetector SchemaDetector { protected get; init; }

	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ SchemaDetector, Contact.ListAsync },
		{ SchemaDetector, History.ListAsync },
		{ SchemaDetector, Matter.ListAsync },
		{ SchemaDetector, MatterCustomFieldDefinition.ListAsync },
		{ SchemaDetector, MatterCustomFieldGroup.ListAsync },
		{ SchemaDetector, MatterCustomFieldPreset.ListAsync },
		{ SchemaDetector, MatterCustomFieldValue.ListAsync },
		{ SchemaDetector, MatterParticipatingContact.ListAsync },
		{ ParticipantRole.ListAsync },
		{ PracticeArea.ListAsync },
		{ User.ListAsync },
	};
}
