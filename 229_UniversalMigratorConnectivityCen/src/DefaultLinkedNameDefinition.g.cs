namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultLinkedNameDefinition
	: DefaultObjectDefinition<DefaultLinkedNameFieldSet>
{
}
