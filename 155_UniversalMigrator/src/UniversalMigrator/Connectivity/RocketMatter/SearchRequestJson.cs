/*
 * Describes a search request as a search text, an offset and a fetch count, with static helpers
 * for request limits and the user-list page fragment.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public record SearchRequestJson : System.DisplayRecord {
	public string Search {
#pragma warning disable IDE0032
		get => field;
		init => field = value;
#pragma warning restore IDE0032
	}

	public long Offset {
#pragma warning disable IDE0032
		get => field;
		init => field = value;
#pragma warning restore IDE0032
	}

	public long Fetch {
#pragma warning disable IDE0032
		get => field;
		init => field = value;
#pragma warning restore IDE0032
	}

	/// <summary>
	/// Search starts empty rather than null, so an unset request still carries a string.
	/// </summary>
	public SearchRequestJson() {
		this.Search = string.Empty;
	}
}

public static class SearchRequests {
	/// <summary>
	/// Leaves Search empty and Offset at 0, and asks for MaxItems (99999) entries in one request.
	/// </summary>
	public static SearchRequestJson Max() => new() { Fetch = SearchRequests.MaxItems };
	public static long MaxItems { get; } = 99999;
	public static long PageSize { get; } = 200;
	/// <summary>
	/// Page fragment of the user list, after the user service's endpoint fragment.
	/// </summary>
	public static string PageUri { get; } = "GetAllUsers";
}
