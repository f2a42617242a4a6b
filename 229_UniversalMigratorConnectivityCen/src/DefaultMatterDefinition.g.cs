namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultMatterDefinition
	: DefaultObjectDefinition<DefaultMatterFieldSet>
{
}
