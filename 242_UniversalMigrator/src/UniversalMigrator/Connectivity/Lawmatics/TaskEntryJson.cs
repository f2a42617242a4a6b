/*
 * Task response shape: TaskJsonAttributes data paired with TaskJsonLinks relationships.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record TaskEntryJson : JsonBase<TaskJsonAttributes, TaskJsonLinks>;
