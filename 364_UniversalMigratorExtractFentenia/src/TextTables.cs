// The text of these tables is not in this repository: the column, table and field names and the query
// texts of the Fentenia reader. Each member gives its own name.
namespace UniversalMigrator.Extract.FenteniaCloud.Legacy
{
	/// <summary>
	/// Name tables of the legacy reader, grouped by use: Local.Property and Local.Sql, Field with
	/// three nested record groups, Columns, StorageExtensions and Tables, a Properties.Resources
	/// class, and the agent and ArDocument constants. Several texts repeat across tables as
	/// separate constants of equal text; DisplayName, for example, appears in Local.Property, Field
	/// and Columns. Because each text comes from nameof, renaming a member changes the name it
	/// looks up. Local.Property.CreatedAt, written without an underscore, is a different text from
	/// Field.Created_At.
	/// </summary>
	internal static class Local
	{
		internal static class Property
		{
			public const string Completed = nameof(Completed);
			public const string CompletedDate = nameof(CompletedDate);
			public const string ContactId = nameof(ContactId);
			public const string CreatedAt = nameof(CreatedAt);
			public const string CreatedBy = nameof(CreatedBy);
			public const string Description = nameof(Description);
			public const string Direction = nameof(Direction);
			public const string DisplayDate = nameof(DisplayDate);
			public const string DisplayName = nameof(DisplayName);
			public const string DisplayText = nameof(DisplayText);
			public const string Duration = nameof(Duration);
			public const string Id = nameof(Id);
			public const string MatterId = nameof(MatterId);
			public const string Name = nameof(Name);
			public const string Phone = nameof(Phone);
			public const string PhoneCommId = nameof(PhoneCommId);
			public const string Priority = nameof(Priority);
			public const string UpdatedAt = nameof(UpdatedAt);
			public const string UpdatedBy = nameof(UpdatedBy);
			public const string UserId = nameof(UserId);
		}

		/// <summary>
		/// These are methods rather than constants, so their texts can't appear in const contexts
		/// such as attributes or case labels.
		/// </summary>
		internal static class Sql
		{
			public static string PhoneCommunicationParticipatingContactsQuery() => nameof(PhoneCommunicationParticipatingContactsQuery);
			public static string PhoneCommunicationsQuery() => nameof(PhoneCommunicationsQuery);
			public static string PracticeAreasQuery() => nameof(PracticeAreasQuery);
			public static string TasksQuery() => nameof(TasksQuery);
		}
	}

	internal static class Field
	{
		/// <summary>
		/// Columns repeats Created_At, Created_By, Updated_At and Updated_By with the same texts.
		/// </summary>
		public const string Created_At = nameof(Created_At);
		public const string Created_By = nameof(Created_By);
		public const string Description = nameof(Description);
		public const string DisplayDate = nameof(DisplayDate);
		public const string DisplayName = nameof(DisplayName);
		public const string DisplayText = nameof(DisplayText);
		public const string ExpenseActivityTemplateId = nameof(ExpenseActivityTemplateId);
		public const string InternalId = nameof(InternalId);
		public const string InvoiceInternalId = nameof(InvoiceInternalId);
		public const string IsSeparator = nameof(IsSeparator);
		public const string MatterInternalId = nameof(MatterInternalId);
		public const string ParentDocumentId = nameof(ParentDocumentId);
		public const string Updated_At = nameof(Updated_At);
		public const string Updated_By = nameof(Updated_By);
		public const string UserInternalId = nameof(UserInternalId);

		/// <summary>
		/// Inside Field, this nested name hides the DocumentItem record of the enclosing namespace;
		/// elsewhere it must be written Field.DocumentItem.
		/// </summary>
		internal static class DocumentItem
		{
			public const string CategoryInternalId = nameof(CategoryInternalId);
			public const string DocumentName = nameof(DocumentName);
			public const string DocumentType = nameof(DocumentType);
			public const string ExternalDocumentReferenceId = nameof(ExternalDocumentReferenceId);
			public const string FileSize = nameof(FileSize);
			public const string IsInvoice = nameof(IsInvoice);
			public const string IsPersisted = nameof(IsPersisted);
			public const string IsPersistedToCloud = nameof(IsPersistedToCloud);
			public const string IsPersistedToServer = nameof(IsPersistedToServer);
			public const string Notes = nameof(Notes);
			public const string RelativeFilePath = nameof(RelativeFilePath);
			public const string Version = nameof(Version);
		}

		/// <summary>
		/// ExpenseActivity and ExpenseActivityTemplate likewise share names with record types that
		/// the database lists, and inside Field these nested classes take precedence.
		/// </summary>
		internal static class ExpenseActivity
		{
			public const string Quantity = nameof(Quantity);
			public const string TotalAmount = nameof(TotalAmount);
		}

		internal static class ExpenseActivityTemplate
		{
			public const string ReferenceCode = nameof(ReferenceCode);
			public const string Value = nameof(Value);
		}
	}

	/// <summary>
	/// Email1 to Email3 are three separate columns, and Id here holds the same text, "Id", as
	/// Local.Property.Id.
	/// </summary>
	internal static class Columns
	{
		public const string Address = nameof(Address);
		public const string Company = nameof(Company);
		public const string Created_At = nameof(Created_At);
		public const string Created_By = nameof(Created_By);
		public const string DisplayName = nameof(DisplayName);
		public const string DisplayNumber = nameof(DisplayNumber);
		public const string DisplayText = nameof(DisplayText);
		public const string Email1 = nameof(Email1);
		public const string Email2 = nameof(Email2);
		public const string Email3 = nameof(Email3);
		public const string FirstName = nameof(FirstName);
		public const string Id = nameof(Id);
		public const string IsCompany = nameof(IsCompany);
		public const string IsSeparator = nameof(IsSeparator);
		public const string LastName = nameof(LastName);
		public const string MiddleName = nameof(MiddleName);
		public const string Position = nameof(Position);
		public const string PrimaryFax = nameof(PrimaryFax);
		public const string PrimaryPhone = nameof(PrimaryPhone);
		public const string SharedItemId = nameof(SharedItemId);
		public const string Updated_At = nameof(Updated_At);
		public const string Updated_By = nameof(Updated_By);
	}

	internal static class StorageExtensions
	{
		public const string StorageId = nameof(StorageId);
	}

	internal static class Tables
	{
		/// <summary>
		/// These are view names, not columns, and the View suffix is part of each text.
		/// </summary>
		public const string ContactView = nameof(ContactView);
		public const string DocumentCategoryView = nameof(DocumentCategoryView);
	}
}

namespace UniversalMigrator.Extract.FenteniaCloud.Properties
{
	/// <summary>
	/// A separate Resources class in the Properties namespace; its names start with List, whereas
	/// the Local.Sql names end with Query.
	/// </summary>
	internal static class Resources
	{
		public const string ListDocumentItems = nameof(ListDocumentItems);
		public const string ListExpenseActivities = nameof(ListExpenseActivities);
		public const string ListExpenseActivityTemplates = nameof(ListExpenseActivityTemplates);
	}
}

namespace UniversalMigrator.Extract.FenteniaCloud.Agents
{
	internal abstract partial class Agent<TData, TOptions>
	{
		/// <summary>
		/// Protected constants of the agents' partial generic base, visible to every agent derived
		/// from it whatever its type arguments.
		/// </summary>
		protected const string UnknownValue = nameof(UnknownValue);
		protected const string InvalidNoteComment = nameof(InvalidNoteComment);
	}

	internal static class ArDocument
	{
		public const string DraftInvoiceId = nameof(DraftInvoiceId);
	}
}
