namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultPhoneNumberDefinition
	: DefaultObjectDefinition<DefaultPhoneNumberFieldSet>
{
}
