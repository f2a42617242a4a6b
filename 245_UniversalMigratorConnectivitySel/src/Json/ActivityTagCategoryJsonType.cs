/*
 * Enumerates activity tag category kinds; Unknown is first, so it is the default.
 */
namespace UniversalMigrator.Connectivity.Seltalio.Json;

public enum ActivityTagCategoryJsonType
{
	Unknown,

	Task,
	Cost,
	Activity
}
