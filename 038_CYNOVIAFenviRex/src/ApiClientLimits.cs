/*
 * Rate-limit settings for the reliable sender, one request per TimeSpans.OneSecond divided by 20,
 * plus a page cap.
 */
using System;

namespace CYNOVIA.FenviRex;

static class ApiClientLimits
{
	const int Concurrent_Window_Divisor = 20;
	public static int Concurrent_Window_Count { get; } = 1;
	public static TimeSpan Concurrent_Window_Size { get; } = TimeSpans.OneSecond / Concurrent_Window_Divisor;
	public static int MaxPageSize { get; } = 200;
}
