/*
 * A note resource that pairs NoteJsonAttributes with NoteJsonLinks through JsonBase.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record NoteJson : JsonBase<NoteJsonAttributes, NoteJsonLinks>;
