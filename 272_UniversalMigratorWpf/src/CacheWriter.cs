using UniversalMigrator.Agents;

namespace UniversalMigrator.Wpf;

/// <summary>
/// The subfolders that the authorization CSVs are written to and read from, as the agents resolve
/// them (<see cref="Include_CachePath_Folders"/>).
/// </summary>
public sealed class CacheWriter
{
	public static CacheWriter Current { get; } = new();

	public string Authorization_ServiceTokenCsv_LoadFrom_CachePath_SubDirectory => Include_CachePath_Folders.Authorization_ServiceTokenCsv_CachePath;

	public string Authorization_UserCsv_SaveTo_CachePath_SubDirectory => Include_CachePath_Folders.Authorization_UserCsv_CachePath;

	public string Authorization_UserCsv_LoadFrom_CachePath_SubDirectory => Include_CachePath_Folders.Authorization_UserCsv_CachePath;
}
