namespace UniversalMigrator.Extract.Lawmatics.Agents;

/// <summary>
/// Thrown where a record lacks what the migration needs of it (a company or a calendar category
/// without a name); the agent base reports it against the record.
/// </summary>
internal class MigratorException(string Message) : Exception(Message);
