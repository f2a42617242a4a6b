global using static UniversalMigrator.Extract.PeldaRix.Legacy.AuditAliases;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

/// <summary>
/// The aliases under which the picklist and practice area queries select their audit columns:
/// whichever source column fills it, each is the column that the parser's audit readers
/// (<see cref="DataReaderParserContextExtensions"/>) read by default.
/// </summary>
internal static class AuditAliases
{
	public static string Created_By(string Column) => "create_user_id";

	public static string Updated_By(string Column) => "maint_user_id";

	public static string Created_At(string Column) => "create_date";

	public static string Updated_At(string Column) => "maint_date";
}

/// <summary>
/// Values that stand for nothing, under the names the contact agent gives them.
/// </summary>
internal static class WellKnown
{
	public const string EmptyString = "";
}
