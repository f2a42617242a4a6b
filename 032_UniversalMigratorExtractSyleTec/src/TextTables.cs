// The text of these tables is not in this repository: the column names and queries of the name
// tables (column), the column names of the user, address, practice area and rate class tables
// (ColumnDefinitions), the columns and queries of the custom field, document category and gender
// tables (Sql), the text of an unknown value (Constants), of an empty one (StringValue) and the
// name that the output gives the user agent (Strings). Each constant or property gives its own
// name, and a query method the name of its table.
namespace UniversalMigrator.Extract.SyleTec.Legacy
{
	/// <summary>
	/// The columns and queries of the name tables.
	/// </summary>
	internal static class column
	{
	public const string CODE = nameof(CODE);
	public const string CREATED = nameof(CREATED);
	public const string FK_COMPANYNAME = nameof(FK_COMPANYNAME);
	public const string FK_CONTACTROLE = nameof(FK_CONTACTROLE);
	public const string FK_CUSTOMERROLE = nameof(FK_CUSTOMERROLE);
	public const string FK_EMPLOYEENAME = nameof(FK_EMPLOYEENAME);
	public const string FK_NAME = nameof(FK_NAME);
	public const string FK_NAMETYPE = nameof(FK_NAMETYPE);
	public const string FK_ORDERDETAIL = nameof(FK_ORDERDETAIL);
	public const string FK_PARENTNAME = nameof(FK_PARENTNAME);
	public const string FK_USER = nameof(FK_USER);
	public const string FK_USERCREATED = nameof(FK_USERCREATED);
	public const string IDROW = nameof(IDROW);
	public const string ISACTIVE = nameof(ISACTIVE);
	public const string MODIFIED = nameof(MODIFIED);
	public const string NAME = nameof(NAME);
	public const string NOTE = nameof(NOTE);
	public const string PERCENT = nameof(PERCENT);
	public const string PERCENTRESPONSIBLE = nameof(PERCENTRESPONSIBLE);
	public const string QUERY_NAME = nameof(QUERY_NAME);
	public const string QUERY_NAMEORIGINATINGNAME = nameof(QUERY_NAMEORIGINATINGNAME);
	public const string QUERY_NAMERELATEDNAME = nameof(QUERY_NAMERELATEDNAME);
	public const string QUERY_NAMERELATEDUSER = nameof(QUERY_NAMERELATEDUSER);
	public const string QUERY_NAMERESPONSIBLENAME = nameof(QUERY_NAMERESPONSIBLENAME);
	public const string ROLE = nameof(ROLE);
	}

	/// <summary>
	/// The columns of the user, address, practice area and rate class tables.
	/// </summary>
	internal static class ColumnDefinitions
	{
	public const string AttentionTo = nameof(AttentionTo);
	public const string City = nameof(City);
	public const string Code = nameof(Code);
	public const string Country = nameof(Country);
	public const string Created = nameof(Created);
	public const string CreatedBy = nameof(CreatedBy);
	public const string DepartmentId = nameof(DepartmentId);
	public const string Description = nameof(Description);
	public const string Email = nameof(Email);
	public const string FirstName = nameof(FirstName);
	public const string Id = nameof(Id);
	public const string IsActive = nameof(IsActive);
	public const string IsDefault = nameof(IsDefault);
	public const string LastName = nameof(LastName);
	public const string Line1 = nameof(Line1);
	public const string MiddleName = nameof(MiddleName);
	public const string NameId = nameof(NameId);
	public const string OfficeId = nameof(OfficeId);
	public const string PhoneCell = nameof(PhoneCell);
	public const string PhoneHome = nameof(PhoneHome);
	public const string PhoneWork = nameof(PhoneWork);
	public const string PostalAddressId = nameof(PostalAddressId);
	public const string State = nameof(State);
	public const string Title = nameof(Title);
	public const string Type = nameof(Type);
	public const string Updated = nameof(Updated);
	public const string UpdatedBy = nameof(UpdatedBy);
	public const string UserCategoryId = nameof(UserCategoryId);
	public const string UserName = nameof(UserName);
	public const string Zip = nameof(Zip);
	}

	/// <summary>
	/// The custom field, document category and gender tables: their columns and queries.
	/// </summary>
	internal static class Sql
	{
		internal static class Fields
		{
			public const string Id = nameof(Id);
			public const string Description = nameof(Description);
			public const string Datatype_Id = nameof(Datatype_Id);
			public const string Nametype_Id = nameof(Nametype_Id);
			public const string Displayorder = nameof(Displayorder);
			public const string Refcode = nameof(Refcode);
			public const string Presetoptions = nameof(Presetoptions);
			public const string Created_At = nameof(Created_At);
			public const string Updated_At = nameof(Updated_At);
			public const string Created_By = nameof(Created_By);
			public const string Updated_By = nameof(Updated_By);
			public const string Customfield_Id = nameof(Customfield_Id);
			public const string Entity_Id = nameof(Entity_Id);
			public const string Value = nameof(Value);

			internal static class Customfield_datatype
			{
				public static string Select() => nameof(Customfield_datatype);
			}

			internal static class Customfield_definition
			{
				public static string Select() => nameof(Customfield_definition);
			}

			internal static class Customfield_value
			{
				public static string Select() => nameof(Customfield_value);
			}

			internal static class Doc_category
			{
				public static string Select() => nameof(Doc_category);
			}

			internal static class Gender
			{
				public static string Select() => nameof(Gender);
			}
		}
	}
}

namespace UniversalMigrator.Extract.SyleTec.Agents
{
	/// <summary>
	/// The text that a matter without its name record carries.
	/// </summary>
	internal static class Constants
	{
		public const string Unknown = nameof(Unknown);
	}
}

namespace UniversalMigrator.Extract.SyleTec.Agents
{
	/// <summary>
	/// The text that a contact's name parts keep when it has no contact row.
	/// </summary>
	internal static class StringValue
	{
		public const string Empty = "";
	}
}

namespace UniversalMigrator.Extract.SyleTec
{
	/// <summary>
	/// The name that the output gives the user agent.
	/// </summary>
	internal static class Strings
	{
		public static string ActiveDirectoryUsers { get; } = nameof(ActiveDirectoryUsers);
	}
}
