// The text of these tables (query texts and column names) is not in this repository: each member
// gives its own name.
namespace UniversalMigrator.Extract.Dalriro.Legacy
{
	/// <summary>
	/// The query texts and column names of the opportunity, opportunity stage and status results.
	/// </summary>
	internal static class MatterOpportunityColumns
	{
		public const string SQLStatement = nameof(SQLStatement);
		public const string SQLStatementStage = nameof(SQLStatementStage);
		public const string SQLStatementStatus = nameof(SQLStatementStatus);
		public const string Account_Id = nameof(Account_Id);
		public const string Client_Id = nameof(Client_Id);
		public const string OpportunityOwner_Id = nameof(OpportunityOwner_Id);
		public const string Office_Id = nameof(Office_Id);
		public const string Practice_Area_Id = nameof(Practice_Area_Id);
		public const string Stage_Id = nameof(Stage_Id);
		public const string Status_Id = nameof(Status_Id);
	}
}

namespace UniversalMigrator
{
	/// <summary>
	/// The column names and query texts of the task, task category and relationship type results.
	/// </summary>
	internal static class Constants
	{
		internal static class FieldNames
		{
			public const string Assigned_By_UserId = nameof(Assigned_By_UserId);
			public const string Assigned_To_UserId = nameof(Assigned_To_UserId);
			public const string Category_Id = nameof(Category_Id);
			public const string Client_Id = nameof(Client_Id);
			public const string Created_At = nameof(Created_At);
			public const string CustomFieldXML = nameof(CustomFieldXML);
			public const string Description = nameof(Description);
			public const string Due_At = nameof(Due_At);
			public const string Id = nameof(Id);
			public const string IsActive = nameof(IsActive);
			public const string IsCompleted = nameof(IsCompleted);
			public const string IsDeleted = nameof(IsDeleted);
			public const string Matter_Id = nameof(Matter_Id);
			public const string Name = nameof(Name);
			public const string Priority_Id = nameof(Priority_Id);
			public const string ReferenceCode = nameof(ReferenceCode);
			public const string Status_Id = nameof(Status_Id);
			public const string Updated_At = nameof(Updated_At);
		}

		internal static class Queries
		{
			public const string RelationshipTypes_1 = nameof(RelationshipTypes_1);
			public const string RelationshipTypes_2 = nameof(RelationshipTypes_2);
			public const string TaskEntry = nameof(TaskEntry);
			public const string TaskEntryCategory = nameof(TaskEntryCategory);
		}
	}
}

namespace UniversalMigrator.Extract.Dalriro.Legacy
{
	/// <summary>
	/// Column names and query texts of the user, user category, task status and task priority results.
	/// </summary>
	internal static class Context_Dalriro
	{
		public const string Created_At = nameof(Created_At);
		public const string Description = nameof(Description);
		public const string Display_Order = nameof(Display_Order);
		public const string Email = nameof(Email);
		public const string First_Name = nameof(First_Name);
		public const string Id = nameof(Id);
		public const string Is_Active = nameof(Is_Active);
		public const string Is_Completed = nameof(Is_Completed);
		public const string Last_Name = nameof(Last_Name);
		public const string Login = nameof(Login);
		public const string Middle_Name = nameof(Middle_Name);
		public const string Name = nameof(Name);
		public const string Office_Id = nameof(Office_Id);
		public const string Reference_Code = nameof(Reference_Code);
		public static string Task_Entry_Priority() => nameof(Task_Entry_Priority);
		public static string Task_Entry_Status() => nameof(Task_Entry_Status);
		public const string Team_Name = nameof(Team_Name);
		public const string Updated_At = nameof(Updated_At);
		public static string User() => nameof(User);
		public static string User_Category() => nameof(User_Category);
		public const string User_Category_Reference_Code = nameof(User_Category_Reference_Code);
	}

	/// <summary>
	/// Column names of the industry, related contact, matter, currency and contact category results.
	/// </summary>
	internal static class Columns
	{
		public const string Created_At = nameof(Created_At);
		public const string Created_By_Id = nameof(Created_By_Id);
		public const string CustomFieldXML = nameof(CustomFieldXML);
		public const string Description = nameof(Description);
		public const string DisplayOrder = nameof(DisplayOrder);
		public const string Id = nameof(Id);
		public const string IsActive = nameof(IsActive);
		public const string IsDeleted = nameof(IsDeleted);
		public const string Label = nameof(Label);
		public const string Name = nameof(Name);
		public const string Party_Child_Id = nameof(Party_Child_Id);
		public const string Party_Parent_Id = nameof(Party_Parent_Id);
		public const string ReferenceCode = nameof(ReferenceCode);
		public const string Role_Id_1 = nameof(Role_Id_1);
		public const string Role_Id_2 = nameof(Role_Id_2);
		public const string Sector_Id = nameof(Sector_Id);
		public const string Subject = nameof(Subject);
		public const string Updated_At = nameof(Updated_At);
		public const string Updated_By_Id = nameof(Updated_By_Id);
	}

	/// <summary>
	/// The labels that the task's debugger display gives its matter and its assignee.
	/// </summary>
	internal static class DisplayLabels
	{
		public const string Assigned_To_UserId = nameof(Assigned_To_UserId);
		public const string Matter_Id = nameof(Matter_Id);
	}

	/// <summary>
	/// The query texts of the account, client, communication and related user readers.
	/// </summary>
	internal static class Tenant_1
	{
		internal static class Source<T>
		{
			public const string ListAsync = nameof(ListAsync);
		}
	}

	/// <summary>
	/// Column names and query texts of the organisation, attribute and lookup results.
	/// </summary>
	internal static class Global
	{
		internal static class CO
		{
			internal static class Attribute
			{
				public const string Name = nameof(Name);
				public const string ReferenceCode = nameof(ReferenceCode);
			}
			internal static class Organisation
			{
				public const string Created_At = nameof(Created_At);
				public const string CustomFieldXML = nameof(CustomFieldXML);
				public const string Updated_At = nameof(Updated_At);
			}
		}
		internal static class MP
		{
			internal static class DisplayOrder
			{
				public const string Dalriro = nameof(Dalriro);
			}
			internal static class Generic
			{
				public const string IsActive = nameof(IsActive);
				public const string IsDeleted = nameof(IsDeleted);
			}
			internal static class Iterator
			{
				public const string Id = nameof(Id);
			}
			internal static class Legacy
			{
				public const string SQLStatement = nameof(SQLStatement);
				public const string SQLStatementOffice = nameof(SQLStatementOffice);
				public const string SQLStatementParty = nameof(SQLStatementParty);
				public const string SQLStatementPracticeArea = nameof(SQLStatementPracticeArea);
			}
			internal static class Organisation
			{
				public const string ContactCategory_Id = nameof(ContactCategory_Id);
				public const string IsVendor = nameof(IsVendor);
				public const string ParentContact_Id = nameof(ParentContact_Id);
				public const string ReferenceCode = nameof(ReferenceCode);
			}
		}
	}
}

namespace UniversalMigrator.Extract.Dalriro.Agents
{
	/// <summary>
	/// The role that a matter participant without a known role is given.
	/// </summary>
	internal static class UnknownRole
	{
		public static string Initialize() => nameof(UnknownRole);
	}
}

namespace UniversalMigrator.Storage.Staging
{
	/// <summary>
	/// The static contact categories that the static data agent writes.
	/// </summary>
	internal static class ContactCategoryPacketName
	{
		public const string Vendor = nameof(Vendor);
	}
}
