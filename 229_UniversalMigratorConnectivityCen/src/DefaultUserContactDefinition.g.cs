namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultUserContactDefinition
	: DefaultObjectDefinition<DefaultUserContactFieldSet>
{
}
