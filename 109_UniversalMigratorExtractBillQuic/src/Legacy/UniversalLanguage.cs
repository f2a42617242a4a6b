// The column names and queries of the BillQuick user and user category records: their text is not
// in this repository, so each name gives its own.
namespace UniversalLanguage._;

/// <summary>
/// Holds two nested tables, Field and Query, whose methods each return a string. Nothing here reads
/// a database or builds a query from those strings.
/// </summary>
internal static class _
{
	/// <summary>
	/// Each method returns its own identifier through nameof, with case and underscores kept:
	/// Custom_User_BillOtRate() gives "Custom_User_BillOtRate" and city() gives "city". Renaming a
	/// method therefore changes the string every caller receives. Under an ordinal comparison
	/// "phone_1" would not match "Phone_1".
	/// </summary>
	internal static class Field
	{
		public static string Custom_User_BillOtRate() => nameof(Custom_User_BillOtRate);
		public static string Custom_User_BillRate() => nameof(Custom_User_BillRate);
		public static string Custom_User_CostOtRate() => nameof(Custom_User_CostOtRate);
		public static string Custom_User_CostRate() => nameof(Custom_User_CostRate);
		public static string Custom_User_DateHired() => nameof(Custom_User_DateHired);
		public static string Custom_User_DateReleased() => nameof(Custom_User_DateReleased);
		public static string Custom_User_Department() => nameof(Custom_User_Department);
		public static string Custom_User_Other_1() => nameof(Custom_User_Other_1);
		public static string Custom_User_Other_2() => nameof(Custom_User_Other_2);
		public static string Custom_User_SSN() => nameof(Custom_User_SSN);
		/// <summary>
		/// ItemIsInactive keeps its mixed case among mostly lowercase names. The value is that
		/// spelling exactly as written.
		/// </summary>
		public static string ItemIsInactive() => nameof(ItemIsInactive);
		public static string city() => nameof(city);
		public static string defaultgroupid() => nameof(defaultgroupid);
		public static string editsequence() => nameof(editsequence);
		public static string email() => nameof(email);
		public static string extension() => nameof(extension);
		public static string firstname() => nameof(firstname);
		public static string id() => nameof(id);
		public static string lastname() => nameof(lastname);
		public static string manager_id() => nameof(manager_id);
		public static string memo() => nameof(memo);
		public static string middlename() => nameof(middlename);
		public static string phone_1() => nameof(phone_1);
		public static string phone_2() => nameof(phone_2);
		public static string phone_fax() => nameof(phone_fax);
		public static string phone_mobile() => nameof(phone_mobile);
		public static string postalcode() => nameof(postalcode);
		public static string prefix() => nameof(prefix);
		public static string region() => nameof(region);
		public static string roleid() => nameof(roleid);
		public static string status() => nameof(status);
		public static string street_1() => nameof(street_1);
		public static string street_2() => nameof(street_2);
		public static string subject() => nameof(subject);
		public static string title() => nameof(title);
		public static string url() => nameof(url);
		public static string username() => nameof(username);
	}

	/// <summary>
	/// Same pattern as Field: UserSQL() yields the seven characters "UserSQL" and UserCategorySQL()
	/// yields "UserCategorySQL", with no SQL text in either.
	/// </summary>
	internal static class Query
	{
		public static string UserCategorySQL() => nameof(UserCategorySQL);
		public static string UserSQL() => nameof(UserSQL);
	}
}
