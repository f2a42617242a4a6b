/*
 * Shared paging and result-limit defaults, exposed as read-only static values.
 */
namespace UniversalMigrator.Connectivity.LeadDocket;

public static class ApiDefaults
	{
	public static Int32 PageSize { get; } = 500;
	public static Int32 MaxResults { get; } = 9999;
	public static Int32 MaxOffset { get; } = 9999;
	public static Int32 LookAhead_None { get; } = 1;
	}
