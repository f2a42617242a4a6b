// The text of this table (the service's paths and the display separator) is not in this
// repository: each member gives its own name.

namespace UniversalMigrator.Connectivity.Leap;

/// <summary>
/// Each member is a compile-time constant whose value is its own name through nameof. The constants
/// can therefore be used in attributes, switch cases and other constant expressions, and renaming a
/// member changes its value with it.
/// </summary>
internal static class Constants
{
	/// <summary>
	/// Because every value equals its name, no two constants here share a value: ActivityApi is the
	/// text ActivityApi, and Cards_Template1 is the text Cards_Template1.
	/// </summary>
	public const string ActivityApi = nameof(ActivityApi);
	public const string Cards_Template1 = nameof(Cards_Template1);
	public const string Cards_Template2 = nameof(Cards_Template2);
	public const string Document_DownloadApi = nameof(Document_DownloadApi);
	public const string Document_DownloadApiToken = nameof(Document_DownloadApiToken);
	public const string Document_ListApi_Template1 = nameof(Document_ListApi_Template1);
	public const string Document_ListApi_Template2 = nameof(Document_ListApi_Template2);
	public const string Document_ListCardsApi = nameof(Document_ListCardsApi);
	public const string Document_ListFolderApi_Template2 = nameof(Document_ListFolderApi_Template2);
	public const string Firm_DetailsApi = nameof(Firm_DetailsApi);
	public const string Matters_ActiveListApi = nameof(Matters_ActiveListApi);
	public const string Matters_Api1 = nameof(Matters_Api1);
	public const string Matters_ApiCore2 = nameof(Matters_ApiCore2);
	public const string Matters_ApiDetail2 = nameof(Matters_ApiDetail2);
	public const string Matters_InstantSearchApi = nameof(Matters_InstantSearchApi);
	public const string Matters_SearchApi = nameof(Matters_SearchApi);
	public const string Persons_Api1 = nameof(Persons_Api1);
	public const string Persons_Api2 = nameof(Persons_Api2);
	public const string Persons_ListApi = nameof(Persons_ListApi);
	public const string PracticeAreas_ApiList = nameof(PracticeAreas_ApiList);
	public const string PublicFolder_ListApi = nameof(PublicFolder_ListApi);
	public const string Table_ListApi = nameof(Table_ListApi);

	/// <summary>
	/// DotStar stands apart from the other constants but is built the same way, so its value is the
	/// text DotStar.
	/// </summary>
	public const string DotStar = nameof(DotStar);
}
