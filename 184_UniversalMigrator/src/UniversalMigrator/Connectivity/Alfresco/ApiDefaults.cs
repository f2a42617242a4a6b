/*
 * Fixed paging limits: a page size of 500, caps of 9999 on results and offset, and a look-ahead of
 * 1.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Alfresco;

public static class ApiDefaults
{
	public static int PageSize { get; } = 500;
	public static int MaxResults { get; } = 9999;
	public static int MaxOffset { get; } = 9999;

	public static int LookAhead_None { get; } = 1;
}
