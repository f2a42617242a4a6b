namespace UniversalMigrator.Extract.Selrelin.Legacy;

/// <summary>
/// Names of the audit time columns of the matter, file and folder tables; each name is its
/// member's own.
/// </summary>
internal enum Temporal
{
	Created_At,
	Updated_At,
}
