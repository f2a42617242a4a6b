/*
 * Shared paging limits: 500 items per page, and 9999 as the cap for results and offsets.
 */
using System;

namespace UniversalMigrator.Connectivity.CloudLex;

public static class ApiDefaults
{
	public static Int32 PageSize { get; } = 500;
	public static Int32 MaxResults { get; } = 9999;
	public static Int32 MaxOffset { get; } = 9999;
	public static Int32 LookAhead_None { get; } = 1;
}
