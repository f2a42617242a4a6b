namespace UniversalMigrator.Extract.Dorbevio.Legacy;

/// <summary>
/// The columns that the legacy tables share (record id, creation and update stamps), imported into
/// every file by the project (a global using static).
/// </summary>
internal static class LegacyColumns
{
	public const string RecordIdColumn = "id";

	public const string CreatedAtColumn = "created_at";

	public const string CreatedByColumn = "created_by";

	public const string UpdatedAtColumn = "updated_at";
}
