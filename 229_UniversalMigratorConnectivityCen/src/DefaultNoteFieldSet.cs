/*
 * Closes NoteFieldSet over DefaultFieldDefinition and DefaultOptionDefinition, adding no members.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

public record DefaultNoteFieldSet : NoteFieldSet<DefaultFieldDefinition, DefaultOptionDefinition>;
