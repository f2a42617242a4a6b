// The text of these tables is not in this repository: the column names, query texts, prefixes and
// flags of the Elite readers and agents. A generated resource accessor gives empty text; every other
// member gives its own name.
namespace Mold.GeneratedResources
{
	/// <summary>
	/// Every accessor here returns string.Empty, whatever its name. So each call yields identical
	/// text, and no member can be told apart from another by its result.
	/// </summary>
	internal static class Resources
	{
		/// <summary>
		/// This accessor is the only one with a readable name, yet it returns the same empty text
		/// as the others.
		/// </summary>
		public static string aamfShowOriginal() => string.Empty;
		public static string aci() => string.Empty;
		public static string acj() => string.Empty;
		public static string ack() => string.Empty;
		public static string acl() => string.Empty;
		public static string acm() => string.Empty;
		public static string ape() => string.Empty;
		public static string apf() => string.Empty;
		public static string apg() => string.Empty;
		public static string apj() => string.Empty;
		public static string apr() => string.Empty;
		public static string aps() => string.Empty;
		public static string nnm() => string.Empty;
		public static string nno() => string.Empty;
		public static string nnp() => string.Empty;
		public static string nnq() => string.Empty;
		public static string nnr() => string.Empty;
		public static string nns() => string.Empty;
		public static string nnt() => string.Empty;
		public static string nnu() => string.Empty;
		public static string nnv() => string.Empty;
		public static string nnw() => string.Empty;
		public static string nnx() => string.Empty;
		public static string nny() => string.Empty;
		public static string nnz() => string.Empty;
		public static string noa() => string.Empty;
		public static string nob() => string.Empty;
		public static string noc() => string.Empty;
		public static string nod() => string.Empty;
		public static string noe() => string.Empty;
		public static string nof() => string.Empty;
		public static string nog() => string.Empty;
		public static string noh() => string.Empty;
		public static string noi() => string.Empty;
		public static string noj() => string.Empty;
		public static string nok() => string.Empty;
		public static string nol() => string.Empty;
		public static string nom() => string.Empty;
		public static string non() => string.Empty;
		public static string noo() => string.Empty;
		public static string nop() => string.Empty;
		public static string noq() => string.Empty;
		public static string nor() => string.Empty;
		public static string nos() => string.Empty;
		public static string nou() => string.Empty;
		public static string nov() => string.Empty;
		public static string now() => string.Empty;
		public static string nox() => string.Empty;
		public static string noy() => string.Empty;
		public static string noz() => string.Empty;
		public static string npa() => string.Empty;
		public static string npb() => string.Empty;
		public static string npc() => string.Empty;
		public static string npd() => string.Empty;
		public static string npe() => string.Empty;
		public static string npf() => string.Empty;
		public static string npg() => string.Empty;
		public static string npi() => string.Empty;
		/// <summary>
		/// The one-, two- and three-letter accessors behave exactly like those above: no argument,
		/// the same empty result.
		/// </summary>
		public static string q() => string.Empty;
		public static string r() => string.Empty;
		public static string s() => string.Empty;
		public static string t() => string.Empty;
		public static string v() => string.Empty;
		public static string w() => string.Empty;
		public static string x() => string.Empty;
		public static string xd() => string.Empty;
		public static string y() => string.Empty;
		public static string zv() => string.Empty;
	}
}

namespace UniversalMigrator.Extract.Elite.Properties
{
	/// <summary>
	/// These are static get-only properties, read without call parentheses, unlike the methods of
	/// the generated Resources class. Each yields its own name as its text.
	/// </summary>
	internal static class Resources
	{
		public static string USER_LOGIN_SQL_LIST => nameof(USER_LOGIN_SQL_LIST);
		public static string USER_RATE_SQL_LIST => nameof(USER_RATE_SQL_LIST);
		public static string USER_SQL_LIST => nameof(USER_SQL_LIST);
	}
}

namespace UniversalMigrator.Extract.Elite
{
	/// <summary>
	/// Each constant equals its own name. As const strings they can serve in switch labels and
	/// attribute arguments.
	/// </summary>
	internal static class SQL
	{
		public const string CONTACTCATEGORYSTATIC_PREFIX = nameof(CONTACTCATEGORYSTATIC_PREFIX);
		public const string CONTACT_PREFIX_CLIENT = nameof(CONTACT_PREFIX_CLIENT);
		public const string CONTACT_PREFIX_RELATEDPARTY = nameof(CONTACT_PREFIX_RELATEDPARTY);
		public const string CONTACT_PREFIX_VENDOR = nameof(CONTACT_PREFIX_VENDOR);
		public const string EXPENSE_ACTIVITY_TYPE_HARD_COST = nameof(EXPENSE_ACTIVITY_TYPE_HARD_COST);
		public const string EXPENSE_ACTIVITY_TYPE_SOFT_COST = nameof(EXPENSE_ACTIVITY_TYPE_SOFT_COST);
		public const string OFFICE_PREFIX = nameof(OFFICE_PREFIX);
		public const string RATECLASS_PREFIX = nameof(RATECLASS_PREFIX);
		public const string VENDOR_22_Latest = nameof(VENDOR_22_Latest);
		public const string VENDOR_ADDRESS_ADDRESS1 = nameof(VENDOR_ADDRESS_ADDRESS1);
		public const string VENDOR_ADDRESS_ADDRESS2 = nameof(VENDOR_ADDRESS_ADDRESS2);
		public const string VENDOR_ADDRESS_CITY = nameof(VENDOR_ADDRESS_CITY);
		public const string VENDOR_ADDRESS_COUNTRY = nameof(VENDOR_ADDRESS_COUNTRY);
		public const string VENDOR_ADDRESS_POSTALCODE = nameof(VENDOR_ADDRESS_POSTALCODE);
		public const string VENDOR_ADDRESS_STATE = nameof(VENDOR_ADDRESS_STATE);
		public const string VENDOR_ID = nameof(VENDOR_ID);
		public const string VENDOR_ISACTIVE = nameof(VENDOR_ISACTIVE);
		/// <summary>
		/// The flag value is the full text VENDOR_ISACTIVE_FLAG_YES, so a comparison against it
		/// matches only that exact text.
		/// </summary>
		public const string VENDOR_ISACTIVE_FLAG_YES = nameof(VENDOR_ISACTIVE_FLAG_YES);
		public const string VENDOR_METADATA_TRANSACTCHANGE = nameof(VENDOR_METADATA_TRANSACTCHANGE);
		public const string VENDOR_METADATA_TRANSACTTIMESTAMP = nameof(VENDOR_METADATA_TRANSACTTIMESTAMP);
		public const string VENDOR_METADATA_TRANSACTUSER = nameof(VENDOR_METADATA_TRANSACTUSER);
		public const string VENDOR_NAME = nameof(VENDOR_NAME);
		public const string VENDOR_PHONE_FAX = nameof(VENDOR_PHONE_FAX);
		public const string VENDOR_PHONE_MAIN = nameof(VENDOR_PHONE_MAIN);
		public const string VENDOR_STATUS_1099 = nameof(VENDOR_STATUS_1099);
		public const string VENDOR_TAXNUMBER = nameof(VENDOR_TAXNUMBER);
	}
}

namespace UniversalMigrator.Elite.Constants
{
	/// <summary>
	/// One shared ActivityTagTable instance, created by the property initializer before the first
	/// use of Table and returned on every access.
	/// </summary>
	internal static class Table
	{
		public static ActivityTagTable ActivityTag { get; } = new();

		/// <summary>
		/// The activity tag table: its columns, and its own name where a query names the table.
		/// </summary>
		internal sealed class ActivityTagTable
		{
			/// <summary>
			/// Column names are instance properties that return their own names, so callers read
			/// them as Table.ActivityTag.ReferenceCode and the like.
			/// </summary>
			public string ActivityTagCategoryId => nameof(ActivityTagCategoryId);
			public string ReferenceCode => nameof(ReferenceCode);
			public string Subject => nameof(Subject);

			/// <summary>
			/// ToString returns ActivityTag, not the class name ActivityTagTable. So interpolating
			/// Table.ActivityTag into query text yields the table's name, while its properties
			/// yield the column names.
			/// </summary>
			public override string ToString() => nameof(ActivityTag);
		}
	}
}

namespace UniversalMigrator.Extract.Elite.Legacy
{
	/// <summary>
	/// The user field names are constants equal to their own names. The __00_TIME variants are
	/// separate names, never equal to CREATED_AT or UPDATED_AT, so each can be selected under its
	/// own alias.
	/// </summary>
	internal static class UserEntityFieldNames
	{
		public const string CREATED_AT = nameof(CREATED_AT);
		public const string CREATED_AT__00_TIME = nameof(CREATED_AT__00_TIME);
		public const string CREATED_BY = nameof(CREATED_BY);
		public const string DEPT_ID = nameof(DEPT_ID);
		public const string EMAIL = nameof(EMAIL);
		public const string FIRST_NAME = nameof(FIRST_NAME);
		public const string INITIALS = nameof(INITIALS);
		public const string IS_ACTIVE = nameof(IS_ACTIVE);
		public const string LAST_NAME = nameof(LAST_NAME);
		public const string LOGIN_ID = nameof(LOGIN_ID);
		public const string OFFICE_ID = nameof(OFFICE_ID);
		public const string RATES_EFFECTIVE_DATE = nameof(RATES_EFFECTIVE_DATE);
		public const string TITLE = nameof(TITLE);
		public const string UPDATED_AT = nameof(UPDATED_AT);
		public const string UPDATED_AT__00_TIME = nameof(UPDATED_AT__00_TIME);
		public const string UPDATED_BY = nameof(UPDATED_BY);
		public const string USER_ID = nameof(USER_ID);
	}
}
