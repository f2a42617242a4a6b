namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultPotentialNewClientDefinition
	: DefaultObjectDefinition<DefaultPotentialNewClientFieldSet>
{
}
