// The table and column names of the BillQuick user category entries: their text is not in this
// repository, so each name gives its own.
namespace UniversalMigrator.Extract.BillQuick.Legacy;

internal static class UserCategoryFieldNames
{
	public const string CATEGORY_ID = nameof(CATEGORY_ID);
	public const string ID = nameof(ID);
	public const string IS_INACTIVE = nameof(IS_INACTIVE);
	public const string LAST_UPDATED = nameof(LAST_UPDATED);
	public const string Table = nameof(Table);
	public const string USER_ID = nameof(USER_ID);
}
