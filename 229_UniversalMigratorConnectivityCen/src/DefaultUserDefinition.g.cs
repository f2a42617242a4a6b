namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultUserDefinition
	: DefaultObjectDefinition<DefaultUserFieldSet>
{
}
