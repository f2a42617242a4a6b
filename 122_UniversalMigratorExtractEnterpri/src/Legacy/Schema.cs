// Text table of the address book's columns and list queries: its text is not in this repository,
// so each constant gives its own name.
namespace UniversalMigrator.Extract.EnterpriseAddressBook.Legacy
{
	/// <summary>
	/// Each nested class stands for one table and holds its column names plus a Query entry, read
	/// as Schema.Contact.City and so on. Every value comes from nameof, so renaming a member also
	/// changes the text it yields.
	/// </summary>
	internal static class Schema
	{
		/// <summary>
		/// The street lines run from 1 to 4. The audit columns keep their underscores, which are
		/// part of the text the constants yield.
		/// </summary>
		public static class Contact
		{
			public const string Id = nameof(Id);
			public const string LastName = nameof(LastName);
			public const string FirstName = nameof(FirstName);
			public const string MiddleInitial = nameof(MiddleInitial);
			public const string Suffix = nameof(Suffix);
			public const string Salutation = nameof(Salutation);
			public const string NickName = nameof(NickName);
			public const string Title = nameof(Title);
			public const string CompanyName = nameof(CompanyName);
			public const string Street_1 = nameof(Street_1);
			public const string Street_2 = nameof(Street_2);
			public const string Street_3 = nameof(Street_3);
			public const string Street_4 = nameof(Street_4);
			public const string City = nameof(City);
			public const string Region = nameof(Region);
			public const string Postal = nameof(Postal);
			public const string County = nameof(County);
			public const string Country = nameof(Country);
			public const string Note = nameof(Note);
			public const string IsPrivate = nameof(IsPrivate);
			public const string Created_By = nameof(Created_By);
			public const string Created_At = nameof(Created_At);
			public const string Updated_By = nameof(Updated_By);
			public const string Updated_At = nameof(Updated_At);
			/// <summary>
			/// Query shares this class with the column names, so no column here can take that name.
			/// </summary>
			public const string Query = nameof(Query);
		}

		public static class ContactCategory
		{
			public const string Id = nameof(Id);
			public const string Subject = nameof(Subject);
			public const string Query = nameof(Query);
		}

		/// <summary>
		/// Of the link between a category and a contact, only the contact column is named.
		/// </summary>
		public static class ContactCategoryParticipant
		{
			public const string ContactId = nameof(ContactId);
			public const string Query = nameof(Query);
		}

		/// <summary>
		/// The audit columns repeat Contact's as separate constants with the same text, so each
		/// table's names can change on their own.
		/// </summary>
		public static class Email
		{
			public const string Id = nameof(Id);
			public const string ContactId = nameof(ContactId);
			public const string EmailAddress = nameof(EmailAddress);
			public const string IsPrimary = nameof(IsPrimary);
			public const string Created_By = nameof(Created_By);
			public const string Created_At = nameof(Created_At);
			public const string Updated_By = nameof(Updated_By);
			public const string Updated_At = nameof(Updated_At);
			public const string Query = nameof(Query);
		}
	}
}
