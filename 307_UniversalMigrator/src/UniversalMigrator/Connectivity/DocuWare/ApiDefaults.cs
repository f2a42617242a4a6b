namespace UniversalMigrator.Connectivity.DocuWare;

/// <summary>
/// https://developer.docuware.com/rest/index.html?=#paging
/// </summary>
public static class ApiDefaults
{
	/// <summary>
	/// Default value for <see cref="SearchQueryJson.Count"/>
	/// </summary>
	public static Int32 PageSize { get; } = 500;

	/// <summary>
	/// Upper bound on results the service returns for one query.
	/// </summary>
	public static Int32 MaxResults { get; } = 9999;

	public static Int32 MaxOffset { get; } = 9999;

	/// <summary>
	/// Value for the look-ahead setting when no extra results should be fetched ahead.
	/// </summary>
	public static Int32 LookAhead_None { get; } = 1;
}
