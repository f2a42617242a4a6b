// The text of these tables is not in this repository: the column names and query texts of the
// legacy reader. Each constant gives its own name.
namespace UniversalMigrator.Storage
{
	/// <summary>
	/// The columns and queries of the active and archived matters.
	/// </summary>
	internal static class Matter
	{
		/// <summary>
		/// Every value here is the identifier itself, so Matter.SELECT_Active holds
		/// "SELECT_Active", and renaming a constant changes the text that readers look up.
		/// </summary>
		public const string Archived_At = nameof(Archived_At);
		public const string Archived_ById = nameof(Archived_ById);
		public const string Branch = nameof(Branch);
		public const string BranchId = nameof(BranchId);
		public const string ClientId = nameof(ClientId);
		public const string Created_At = nameof(Created_At);
		public const string CustomMatter_AddressId = nameof(CustomMatter_AddressId);
		/// <summary>
		/// The four correspondence address lines are numbered 1 to 4 and sit beside the attention,
		/// Dx and postcode constants of the same correspondence address.
		/// </summary>
		public const string CustomMatter_CorrAddress1 = nameof(CustomMatter_CorrAddress1);
		public const string CustomMatter_CorrAddress2 = nameof(CustomMatter_CorrAddress2);
		public const string CustomMatter_CorrAddress3 = nameof(CustomMatter_CorrAddress3);
		public const string CustomMatter_CorrAddress4 = nameof(CustomMatter_CorrAddress4);
		public const string CustomMatter_CorrAttentionTo = nameof(CustomMatter_CorrAttentionTo);
		public const string CustomMatter_CorrDx = nameof(CustomMatter_CorrDx);
		public const string CustomMatter_CorrPostcode = nameof(CustomMatter_CorrPostcode);
		public const string CustomStatus = nameof(CustomStatus);
		public const string Description = nameof(Description);
		public const string FeeEarnerUserId = nameof(FeeEarnerUserId);
		public const string MatterNumber = nameof(MatterNumber);
		public const string Notes = nameof(Notes);
		public const string PartnerUserId = nameof(PartnerUserId);
		public const string PracticeArea = nameof(PracticeArea);
		public const string PracticeAreaId = nameof(PracticeAreaId);
		public const string ReferenceCode = nameof(ReferenceCode);
		/// <summary>
		/// The active and archived queries are two constants, and their texts differ only after
		/// SELECT_.
		/// </summary>
		public const string SELECT_Active = nameof(SELECT_Active);
		public const string SELECT_Archived = nameof(SELECT_Archived);
		public const string SupervisorUserId = nameof(SupervisorUserId);
		public const string Updated_At = nameof(Updated_At);
	}

	/// <summary>
	/// The columns and query of the document templates.
	/// </summary>
	internal static class DocumentTemplate
	{
		/// <summary>
		/// This class and Grade share their names with the Legacy records DocumentTemplate and
		/// Grade, so code that sees both namespaces must qualify the name, as LegacyDatabase does.
		/// </summary>
		public const string ContentPath = nameof(ContentPath);
		public const string Created_At = nameof(Created_At);
		public const string Created_ByUserId = nameof(Created_ByUserId);
		public const string EmailContentPath = nameof(EmailContentPath);
		/// <summary>
		/// Id, Created_At, Notes and Updated_At hold the same texts as the like-named constants of
		/// Matter or Sql.Columns, but each class keeps its own copy.
		/// </summary>
		public const string Id = nameof(Id);
		public const string Name = nameof(Name);
		public const string Notes = nameof(Notes);
		/// <summary>
		/// DocumentTemplate.SELECT and Grade.SELECT both hold the text "SELECT", and each is
		/// reached through its class.
		/// </summary>
		public const string SELECT = nameof(SELECT);
		public const string Updated_At = nameof(Updated_At);
	}

	/// <summary>
	/// The columns and query of the grades.
	/// </summary>
	internal static class Grade
	{
		public const string Description = nameof(Description);
		public const string Id = nameof(Id);
		public const string SELECT = nameof(SELECT);
	}
}

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy
{
	/// <summary>
	/// Sql nests its constants by kind, with shared column names under Columns and table names
	/// under PostgreSql.Tables, so a use reads as Sql.PostgreSql.Tables.CountryCode.
	/// </summary>
	internal static class Sql
	{
		public static class Columns
		{
			public const string AutonumberId = nameof(AutonumberId);
			public const string ChildContactId = nameof(ChildContactId);
			public const string ContactCategoryId = nameof(ContactCategoryId);
			public const string ContactId = nameof(ContactId);
			public const string CountryDescription = nameof(CountryDescription);
			public const string Description = nameof(Description);
			public const string DisplayOrder = nameof(DisplayOrder);
			public const string FieldDescription = nameof(FieldDescription);
			public const string Id = nameof(Id);
			public const string IsDateField = nameof(IsDateField);
			public const string IsEntity = nameof(IsEntity);
			public const string IsNumericField = nameof(IsNumericField);
			public const string IsTextField = nameof(IsTextField);
			public const string ParentId = nameof(ParentId);
		}

		public static class PostgreSql
		{
			/// <summary>
			/// Only these five tables have names here, each value equal to its identifier.
			/// </summary>
			public static class Tables
			{
				public const string ContactCategory = nameof(ContactCategory);
				public const string ContactCategoryParticipatingContact = nameof(ContactCategoryParticipatingContact);
				public const string ContactRelatedContact = nameof(ContactRelatedContact);
				public const string CountryCode = nameof(CountryCode);
				public const string CustomFieldDefinition = nameof(CustomFieldDefinition);
			}
		}
	}

	/// <summary>
	/// Fields holds one nested class per table; Primary_Key appears in three of them, each a
	/// separate member with the same text.
	/// </summary>
	internal static class Fields
	{
		public static class Common_Lookup
		{
			public const string Data_Type = nameof(Data_Type);
			public const string Description = nameof(Description);
			public const string Display_Order = nameof(Display_Order);
			public const string Lookup_Key = nameof(Lookup_Key);
			public const string Lookup_Name = nameof(Lookup_Name);
			public const string Primary_Key = nameof(Primary_Key);
			public const string Subject = nameof(Subject);
		}

		public static class Communication
		{
			public const string ConversationId = nameof(ConversationId);
			public const string Primary_Key = nameof(Primary_Key);
			public const string Priority = nameof(Priority);
			public const string Received_At = nameof(Received_At);
			public const string Sent_At = nameof(Sent_At);
			public const string Subject = nameof(Subject);
		}

		public static class Communication_Participating_Emailer
		{
			public const string EmailAddress = nameof(EmailAddress);
			public const string EmailerType = nameof(EmailerType);
			public const string ItemId = nameof(ItemId);
			public const string Primary_Key = nameof(Primary_Key);
			public const string SentOnBehalfOfEmailAddress = nameof(SentOnBehalfOfEmailAddress);
		}
	}

	internal static class Queries
	{
		/// <summary>
		/// Each query constant ends in _List, and that suffix is part of its value.
		/// </summary>
		public const string CommonLookup_List = nameof(CommonLookup_List);
		public const string Communication_List = nameof(Communication_List);
		public const string Communication_Participating_Emailer_List = nameof(Communication_Participating_Emailer_List);
	}

	/// <summary>
	/// The name under which a matter's client id shows in the debugger.
	/// </summary>
	internal static class CodeHelper
	{
		public const string ObjectIdentifier = nameof(ObjectIdentifier);
	}

	internal partial record CustomFieldValue
	{
		/// <summary>
		/// These constants are private, so only code inside CustomFieldValue reads them, and the
		/// leading underscore belongs to each value: _ContactId holds "_ContactId".
		/// </summary>
		private const string _ContactId = nameof(_ContactId);
		private const string _MatterNumber = nameof(_MatterNumber);
		/// <summary>
		/// The user fields come as six text, six date and six number columns, numbered 1 to 6
		/// within each group.
		/// </summary>
		private const string _UserText1 = nameof(_UserText1);
		private const string _UserText2 = nameof(_UserText2);
		private const string _UserText3 = nameof(_UserText3);
		private const string _UserText4 = nameof(_UserText4);
		private const string _UserText5 = nameof(_UserText5);
		private const string _UserText6 = nameof(_UserText6);
		private const string _UserDate1 = nameof(_UserDate1);
		private const string _UserDate2 = nameof(_UserDate2);
		private const string _UserDate3 = nameof(_UserDate3);
		private const string _UserDate4 = nameof(_UserDate4);
		private const string _UserDate5 = nameof(_UserDate5);
		private const string _UserDate6 = nameof(_UserDate6);
		private const string _UserNum1 = nameof(_UserNum1);
		private const string _UserNum2 = nameof(_UserNum2);
		private const string _UserNum3 = nameof(_UserNum3);
		private const string _UserNum4 = nameof(_UserNum4);
		private const string _UserNum5 = nameof(_UserNum5);
		private const string _UserNum6 = nameof(_UserNum6);
		/// <summary>
		/// Department and DisabilityStatus each have their own private _Query, so the shared name
		/// never clashes across records.
		/// </summary>
		private const string _Query = nameof(_Query);
	}

	internal partial record Department
	{
		private const string _DepartmentKey = nameof(_DepartmentKey);
		private const string _Description = nameof(_Description);
		private const string _Query = nameof(_Query);
	}

	internal partial record DisabilityStatus
	{
		/// <summary>
		/// _DisBlityCode holds its identifier exactly as spelled.
		/// </summary>
		private const string _DisBlityCode = nameof(_DisBlityCode);
		private const string _Text = nameof(_Text);
		private const string _Description = nameof(_Description);
		private const string _StartDt = nameof(_StartDt);
		private const string _EndDt = nameof(_EndDt);
		private const string _Query = nameof(_Query);
	}
}

namespace UniversalMigrator.Extract.PartnerForWindows.Agents
{
	/// <summary>
	/// The table name that matches no include, for lookups that give no packet.
	/// </summary>
	internal static class Nap
	{
		/// <summary>
		/// The value is the identifier itself, "Nene", so renaming this constant changes the text
		/// that such lookups carry.
		/// </summary>
		public const string Nene = nameof(Nene);
	}

	/// <summary>
	/// The roles that tell a matter's participating users apart in their ids.
	/// </summary>
	internal static class PolymorphicIdTypeNames
	{
		/// <summary>
		/// These texts enter the participating users' ids, so renaming either one changes the ids
		/// built from it, and the two must stay different to keep the roles apart.
		/// </summary>
		public const string OriginatingAttorney = nameof(OriginatingAttorney);
		public const string ResponsibleAttorney = nameof(ResponsibleAttorney);
	}
}
