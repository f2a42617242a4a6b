namespace System.Threading;

/// <summary>
/// Limits for the HttpClient behind a sender.
/// </summary>
public static class Timeouts
{
	/// <summary>
	/// Ordinary requests: one hour, as HttpClientFactory gives.
	/// </summary>
	public static TimeSpan HttpGet { get; } = TimeSpans.Long;

	/// <summary>
	/// Requests whose answers take long to make or to read: four hours.
	/// </summary>
	public static TimeSpan HttpGet_Long { get; } = TimeSpan.FromHours(4);

	/// <summary>
	/// Document transfers, which may carry large files: four hours.
	/// </summary>
	public static TimeSpan HttpUpload { get; } = TimeSpan.FromHours(4);
}
