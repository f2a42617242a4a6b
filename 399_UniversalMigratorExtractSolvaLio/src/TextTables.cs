// The text of these tables is not in this repository: the query texts and column names of the SolvaLio
// reader. Each constant gives its own name; each accessor method gives its own name too, as the plain-named
// accessors of the other readers do.
namespace Text
{
	/// <summary>
	/// The queries and columns of the invoice, expense, document and practice-area records.
	/// </summary>
	internal static class __SolvaLio
	{
		public const string Invoices = nameof(Invoices);
		public const string ExpenseActivities = nameof(ExpenseActivities);
		public const string ExpenseActivityTemplates = nameof(ExpenseActivityTemplates);
		public const string DocumentFiles = nameof(DocumentFiles);
		public const string PracticeAreas = nameof(PracticeAreas);

		public const string Id = nameof(Id);
		public const string InvoiceId = nameof(InvoiceId);
		public const string ContactId = nameof(ContactId);
		public const string MatterId = nameof(MatterId);
		public const string StatementId = nameof(StatementId);
		public const string UserId = nameof(UserId);
		public const string ExpenseActivityTemplateId = nameof(ExpenseActivityTemplateId);
		public const string InvoiceDate = nameof(InvoiceDate);
		public const string DueDate = nameof(DueDate);
		public const string Total = nameof(Total);
		public const string Outstanding = nameof(Outstanding);
		public const string Rate = nameof(Rate);
		public const string Subject = nameof(Subject);
		public const string Description = nameof(Description);
		public const string DisplayName = nameof(DisplayName);
		public const string ContentPath = nameof(ContentPath);
		public const string Date = nameof(Date);
		public const string Time = nameof(Time);
		public const string Created = nameof(Created);
		public const string Created_By = nameof(Created_By);
	}
}

namespace UniversalMigrator.Extract.SolvaLio.Legacy
{
	/// <summary>
	/// The queries and columns of the contact record.
	/// </summary>
	internal static class ContactStringResources
	{
		public const string SELECTWITHNAMEAS = nameof(SELECTWITHNAMEAS);
		public const string SELECTORGSWITHNAMEAS = nameof(SELECTORGSWITHNAMEAS);

		public const string Id = nameof(Id);
		public const string Contact_IsCompany = nameof(Contact_IsCompany);
		public const string Contact_PermissionRead = nameof(Contact_PermissionRead);
		public const string clientcorp_Name = nameof(clientcorp_Name);
		public const string client_FirstName = nameof(client_FirstName);
		public const string client_LastName = nameof(client_LastName);
		public const string ContactAddress_Info1 = nameof(ContactAddress_Info1);
		public const string ContactAddress_Info2 = nameof(ContactAddress_Info2);
		public const string ContactAddress_Line1 = nameof(ContactAddress_Line1);
		public const string ContactAddress_Line2 = nameof(ContactAddress_Line2);
		public const string ContactAddress_Line3 = nameof(ContactAddress_Line3);
		public const string ContactAddress_Line4 = nameof(ContactAddress_Line4);
		public const string ContactAddress_Line5 = nameof(ContactAddress_Line5);
		public const string ContactAddress_Line6 = nameof(ContactAddress_Line6);
		public const string ContactAddress_Line7 = nameof(ContactAddress_Line7);
		public const string ContactAddress_City = nameof(ContactAddress_City);
		public const string ContactAddress_County = nameof(ContactAddress_County);
		public const string ContactAddress_PostCode = nameof(ContactAddress_PostCode);
		public const string ContactPhone_Info1 = nameof(ContactPhone_Info1);
		public const string ContactPhone_Info2 = nameof(ContactPhone_Info2);
		public const string ContactPhone_Info3 = nameof(ContactPhone_Info3);
		public const string ContactPhone_Number = nameof(ContactPhone_Number);
		public const string ContactPhone_County = nameof(ContactPhone_County);
		public const string ContactPhone_PostCode = nameof(ContactPhone_PostCode);
		public const string ContactEmail_Info1 = nameof(ContactEmail_Info1);
		public const string ContactEmail_Info2 = nameof(ContactEmail_Info2);
		public const string ContactEmail_Info3 = nameof(ContactEmail_Info3);
		public const string ContactEmail_Address = nameof(ContactEmail_Address);
		public const string ContactEmail_Line1 = nameof(ContactEmail_Line1);
		public const string ContactEmail_Line2 = nameof(ContactEmail_Line2);
		public const string ContactEmail_Line3 = nameof(ContactEmail_Line3);
		public const string Note_Contents = nameof(Note_Contents);
		public const string dt_ChangedDate = nameof(dt_ChangedDate);

		/// <summary>
		/// The name that the side of a contact that does not apply holds.
		/// </summary>
		public static string NameFallback() => nameof(NameFallback);
	}
}

namespace UniversalMigrator.Extract.SolvaLio.Agents
{
	/// <summary>
	/// The type code of a contact's billing e-mail address.
	/// </summary>
	internal static class EmailAddressPackets
	{
		public const string BILLING_TYPE_CODE = nameof(BILLING_TYPE_CODE);
	}
}
