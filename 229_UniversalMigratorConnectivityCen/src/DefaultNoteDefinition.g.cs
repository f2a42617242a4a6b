namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultNoteDefinition
	: DefaultObjectDefinition<DefaultNoteFieldSet>
{
}
