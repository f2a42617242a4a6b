namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultEventEntryDefinition
	: DefaultObjectDefinition<DefaultEventEntryFieldSet>
{
}
