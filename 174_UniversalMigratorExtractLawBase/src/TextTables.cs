// The text of these tables is not in this repository: the column names, query texts, table ids and id
// suffixes of the LawBase reader. Each constant, property or method gives its own name.
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LawBase.Legacy
{
	/// <summary>
	/// Renaming any member here changes its value too, since nameof yields the new name:
	/// dcCalendar.due_date yields "due_date" and would follow any rename, and so would the column
	/// it asks for.
	/// </summary>
	internal static class dcCalendar
	{
		public const string Internal_Record_Number = nameof(Internal_Record_Number);
		public const string internal_matter_no = nameof(internal_matter_no);
		public const string is_private_fg = nameof(is_private_fg);
		public const string due_date = nameof(due_date);
		public const string end_date = nameof(end_date);
		/// <summary>
		/// type and what are ordinary C# identifiers, not keywords, so they need no @ prefix.
		/// </summary>
		public const string type = nameof(type);
		public const string what = nameof(what);
		public const string status = nameof(status);
		public const string created_date = nameof(created_date);
		public const string created_by = nameof(created_by);
		public const string memo = nameof(memo);
		public const string location = nameof(location);
	}

	internal static class dsCalendar
	{
		/// <summary>
		/// Returns the enclosing class's name, "dsCalendar"; the other ds classes have the same
		/// shape, each returning its own class name.
		/// </summary>
		public static string GetSelectAllCommand() => nameof(dsCalendar);
	}

	internal static class dcCaseDetails
	{
		public const string Matter_Id_No = nameof(Matter_Id_No);
		/// <summary>
		/// The two leading underscores are part of the name and so of the value, "__Client_Id".
		/// </summary>
		public const string __Client_Id = nameof(__Client_Id);
		public const string __Matter_Id = nameof(__Matter_Id);
		public const string Client_Display_Number = nameof(Client_Display_Number);
		public const string Matter_Display_Number = nameof(Matter_Display_Number);
		public const string Full = nameof(Full);
		public const string Address = nameof(Address);
		public const string City = nameof(City);
		public const string State = nameof(State);
		public const string Claim_Number = nameof(Claim_Number);
		public const string Description = nameof(Description);
	}

	internal static class dsCaseDetails
	{
		public static string GetSelectAllCommand() => nameof(dsCaseDetails);
	}

	internal static class dcCaseFileToPracticeArea
	{
		public const string Id_No = nameof(Id_No);
		public const string Practice_Area = nameof(Practice_Area);
	}

	internal static class dsCaseFileToPracticeArea
	{
		public static string GetSelectAllCommand() => nameof(dsCaseFileToPracticeArea);
	}

	/// <summary>
	/// Each table is a nested class pairing a Sql constant with a Fields class, and full paths such
	/// as TableMetaData.UserProfiles.Fields.Login keep same-named columns apart in code.
	/// </summary>
	internal static class TableMetaData
	{
		public static class Common
		{
			public static class Fields
			{
				public const string Id = nameof(Id);
			}
		}

		public static class UserNames
		{
			public const string Sql = nameof(UserNames);

			public static class Fields
			{
				public const string Initials = nameof(Initials);
				public const string Login = nameof(Login);
			}
		}

		public static class UserProfiles
		{
			public const string Sql = nameof(UserProfiles);

			public static class Fields
			{
				/// <summary>
				/// nameof yields only the simple name, so this constant and UserNames.Fields.Login
				/// both equal "Login" and compare equal as strings.
				/// </summary>
				public const string Login = nameof(Login);
				public const string FullName = nameof(FullName);
				public const string DefaultEmailAddress = nameof(DefaultEmailAddress);
				public const string OutlookEmailAddress = nameof(OutlookEmailAddress);
				public const string ExchangeEmailAddress = nameof(ExchangeEmailAddress);
				public const string IsActive = nameof(IsActive);
			}
		}
	}

	internal partial record ClientContact_Contact
	{
		/// <summary>
		/// Private, so only members of this record can call it; it returns "ClientContact_Contact".
		/// </summary>
		private static string GetScript() => nameof(ClientContact_Contact);
	}

	internal partial record Contact0_Contact
	{
		private static string GetScript() => nameof(Contact0_Contact);
	}

	internal partial record Contact6_Contact
	{
		private static string GetScript() => nameof(Contact6_Contact);
	}
}

namespace UniversalMigrator.Extract.LawBase.Agents
{
	internal abstract partial class Agent<TData, TOptions>
	{
		/// <summary>
		/// Protected on the shared agent base, so every derived LawBase agent can use it without
		/// qualification.
		/// </summary>
		protected const string TableId_MatterParticipatingLookupSelectBox = nameof(TableId_MatterParticipatingLookupSelectBox);
	}

	/// <summary>
	/// The ids of a contact's address and numbers: the contact's id with the kind's suffix.
	/// </summary>
	internal static class ContactIds
	{
		/// <summary>
		/// Extension on string: "C1".AddressId() calls Frame.AggregateId("C1", "AddressId"), and
		/// the two phone methods pass "PhoneMobileId" and "PhoneFaxId". Renaming a method changes
		/// that suffix, and with it every id the method yields.
		/// </summary>
		public static string AddressId(this string Id) => Frame.AggregateId(Id, nameof(AddressId));

		public static string PhoneMobileId(this string Id) => Frame.AggregateId(Id, nameof(PhoneMobileId));

		public static string PhoneFaxId(this string Id) => Frame.AggregateId(Id, nameof(PhoneFaxId));
	}
}
