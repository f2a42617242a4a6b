// The text of these tables is not in this repository: the queries, column names and id prefixes of
// the PerfectLaw reader and agents. Each constant gives its own name.

/// <summary>
/// The query of the address, column definition and document category rows, and the columns they
/// read (the rows import this class with a static using).
/// </summary>
internal static class Statements
{
	/// <summary>
	/// With a static using of Statements in the rows, this constant is written as bare SQL; being
	/// const, it can also serve in attribute arguments and case labels.
	/// </summary>
	public const string SQL = nameof(SQL);

	/// <summary>
	/// The static using of Statements also brings this nested class into scope, so the rows can
	/// write Columns.Subject without the Statements prefix.
	/// </summary>
	internal static class Columns
	{
		/// <summary>
		/// The ten Address1_ constants name the parts of one address; nameof ties each value to its
		/// identifier, so Address1_City holds "Address1_City" and renaming the identifier changes
		/// the text too.
		/// </summary>
		public const string Address1_AttentionTo = nameof(Address1_AttentionTo);
		public const string Address1_BillTo = nameof(Address1_BillTo);
		public const string Address1_City = nameof(Address1_City);
		public const string Address1_Country = nameof(Address1_Country);
		public const string Address1_Line1 = nameof(Address1_Line1);
		public const string Address1_Line2 = nameof(Address1_Line2);
		public const string Address1_Line3 = nameof(Address1_Line3);
		public const string Address1_Line4 = nameof(Address1_Line4);
		public const string Address1_PostalCode = nameof(Address1_PostalCode);
		public const string Address1_Region = nameof(Address1_Region);
		/// <summary>
		/// Same text as SqlServer.Columns.ClientCode and DocumentFolderPack.ClientCode, but a
		/// separate constant, so changing one leaves the others as they are.
		/// </summary>
		public const string ClientCode = nameof(ClientCode);
		/// <summary>
		/// Column_Name, Column_Subject, Column_Type and Table_Name serve the column definition
		/// rows; Subject and Column_Subject are distinct values despite sharing a word.
		/// </summary>
		public const string Column_Name = nameof(Column_Name);
		public const string Column_Subject = nameof(Column_Subject);
		public const string Column_Type = nameof(Column_Type);
		/// <summary>
		/// Work email and work phone are the only contact columns named in this class.
		/// </summary>
		public const string Email_Work = nameof(Email_Work);
		public const string Phone_Work = nameof(Phone_Work);
		/// <summary>
		/// ReferenceCode also exists in SqlServer.Columns with equal text; the two stay equal only
		/// because both are nameof of the same identifier.
		/// </summary>
		public const string ReferenceCode = nameof(ReferenceCode);
		public const string Subject = nameof(Subject);
		public const string Table_Name = nameof(Table_Name);
	}
}

namespace UniversalMigrator.Extract.PerfectLaw.Legacy
{
	/// <summary>The queries and columns of the matter, location, invoice balance and document rows.</summary>
	internal static partial class ColumnDefinitions
	{
#pragma warning disable IDE1006 // the callers name the columns as the tables spell them
		/// <summary>
		/// Inside ColumnDefinitions this nested class shadows the Matter record type of the same
		/// namespace, so code in any part of this partial class that means the record has to
		/// qualify it.
		/// </summary>
		internal static class Matter
		{
			public const string LEGALMATTERPK = nameof(LEGALMATTERPK);
			/// <summary>
			/// Every nested class here has its own _listAsync_sql, and nameof gives them all the
			/// same text, so Matter._listAsync_sql and Location._listAsync_sql compare equal as
			/// strings although they are different constants.
			/// </summary>
			public const string _listAsync_sql = nameof(_listAsync_sql);
			/// <summary>
			/// Identifiers stay exactly as spelled, since each value copies its identifier letter
			/// for letter.
			/// </summary>
			public const string attomeymattercodepk = nameof(attomeymattercodepk);
			/// <summary>
			/// attorney_alternate_pk1 and attorney_responsible_pk1 are two distinct columns; both
			/// end in _pk1, like location_pk1 and practice_areas_pk1.
			/// </summary>
			public const string attorney_alternate_pk1 = nameof(attorney_alternate_pk1);
			public const string attorney_responsible_pk1 = nameof(attorney_responsible_pk1);
			public const string attorneybillingpk = nameof(attorneybillingpk);
			public const string clientnumber = nameof(clientnumber);
			public const string close_date = nameof(close_date);
			/// <summary>
			/// custom1 and misc1 to misc3 are numbered columns; the number is part of the
			/// identifier and so of the value.
			/// </summary>
			public const string custom1 = nameof(custom1);
			public const string description = nameof(description);
			public const string location_pk1 = nameof(location_pk1);
			public const string mattercode = nameof(mattercode);
			public const string misc1 = nameof(misc1);
			public const string misc2 = nameof(misc2);
			public const string misc3 = nameof(misc3);
			/// <summary>
			/// open_date and close_date are separate constants; nothing in this class links them.
			/// </summary>
			public const string open_date = nameof(open_date);
			public const string practice_areas_pk1 = nameof(practice_areas_pk1);
			public const string rateclassid = nameof(rateclassid);
			public const string subject = nameof(subject);
		}

		internal static class Location
		{
			/// <summary>
			/// LKUP and NAME are upper case while isactive is lower case; an ordinal comparison
			/// treats NAME and Name as different, so the case is part of each value.
			/// </summary>
			public const string LKUP = nameof(LKUP);
			public const string NAME = nameof(NAME);
			public const string _listAsync_sql = nameof(_listAsync_sql);
			public const string isactive = nameof(isactive);
		}

		internal static class InvoiceBalance
		{
			public const string _listAsync_sql = nameof(_listAsync_sql);
			public const string invoicenumber = nameof(invoicenumber);
			public const string outstandingamount = nameof(outstandingamount);
			public const string totalamount = nameof(totalamount);
		}
		/// <summary>
		/// FolderID and ParentFolderID are two columns of one folder row; their names and values
		/// differ only by the Parent prefix.
		/// </summary>
		internal static class DocumentFolder
		{
			public const string FolderID = nameof(FolderID);
			public const string FolderName = nameof(FolderName);
			public const string FolderPackCode = nameof(FolderPackCode);
			public const string ParentFolderID = nameof(ParentFolderID);
			public const string _listAsync_sql = nameof(_listAsync_sql);
		}

		/// <summary>
		/// FolderID here, in DocumentFolder and in DocumentFileVersion are three separate constants
		/// with equal text.
		/// </summary>
		internal static class DocumentLink
		{
			public const string DocumentID = nameof(DocumentID);
			public const string FolderID = nameof(FolderID);
			public const string LinkID = nameof(LinkID);
			public const string _listAsync_sql = nameof(_listAsync_sql);
		}

		/// <summary>
		/// FolderPackCode recurs in DocumentFolder and DocumentFileVersion with the same text;
		/// MatterCode here is mixed case, unlike mattercode in Matter, so the two values differ.
		/// </summary>
		internal static class DocumentFolderPack
		{
			public const string ClientCode = nameof(ClientCode);
			public const string FolderPackCode = nameof(FolderPackCode);
			public const string FolderPackID = nameof(FolderPackID);
			public const string FolderPackName = nameof(FolderPackName);
			public const string MatterCode = nameof(MatterCode);
			public const string _listAsync_sql = nameof(_listAsync_sql);
		}

		/// <summary>
		/// VersionID and VersionNumber are distinct columns; DocumentID and FolderID repeat the
		/// text of the DocumentLink constants.
		/// </summary>
		internal static class DocumentFileVersion
		{
			public const string DisplayName = nameof(DisplayName);
			public const string DocumentID = nameof(DocumentID);
			public const string FileType = nameof(FileType);
			public const string FolderID = nameof(FolderID);
			public const string FolderPackCode = nameof(FolderPackCode);
			public const string OriginalDate = nameof(OriginalDate);
			public const string VersionID = nameof(VersionID);
			public const string VersionNumber = nameof(VersionNumber);
			public const string _listAsync_sql = nameof(_listAsync_sql);
		}
#pragma warning restore IDE1006
	}
}

namespace UniversalMigrator.Extract.PerfectLaw.Legacy
{
	/// <summary>The queries of the note and participating matter rows, and the columns they read.</summary>
	internal static class SqlServer
	{
		public const string KeyValueDelimiter = nameof(KeyValueDelimiter);
		/// <summary>
		/// QueryMatterNote serves the note rows, and the three QueryParticipating constants serve
		/// the participating matter, role and related party contact rows.
		/// </summary>
		public const string QueryMatterNote = nameof(QueryMatterNote);
		public const string QueryParticipatingMatterRoles = nameof(QueryParticipatingMatterRoles);
		public const string QueryParticipatingMatters = nameof(QueryParticipatingMatters);
		public const string QueryParticipatingRelatedPartyContacts = nameof(QueryParticipatingRelatedPartyContacts);

		internal static class Columns
		{
			/// <summary>
			/// AddedBy, AddedOn, AddedTime and LastChgBy, LastChgOn, LastChgTime form two By, On
			/// and Time triples of separate columns.
			/// </summary>
			public const string AddedBy = nameof(AddedBy);
			public const string AddedOn = nameof(AddedOn);
			public const string AddedTime = nameof(AddedTime);
			public const string ClientCode = nameof(ClientCode);
			/// <summary>
			/// ClientCode, ClientCode_Alt and ClientCode_Root are three columns, matched by
			/// MatterCode, MatterCode_Alt and MatterCode_Root below.
			/// </summary>
			public const string ClientCode_Alt = nameof(ClientCode_Alt);
			public const string ClientCode_Root = nameof(ClientCode_Root);
			public const string Description = nameof(Description);
			public const string LastChgBy = nameof(LastChgBy);
			public const string LastChgOn = nameof(LastChgOn);
			public const string LastChgTime = nameof(LastChgTime);
			public const string MatterCode = nameof(MatterCode);
			public const string MatterCode_Alt = nameof(MatterCode_Alt);
			public const string MatterCode_Root = nameof(MatterCode_Root);
			/// <summary>
			/// MatterID, NoteID and RelatedPartyContactID end in upper-case ID, unlike Event_Id or
			/// Record_Id in the calendar classes; the case carries into each value.
			/// </summary>
			public const string MatterID = nameof(MatterID);
			public const string Note = nameof(Note);
			public const string NoteID = nameof(NoteID);
			public const string PropertyRoleCode = nameof(PropertyRoleCode);
			public const string ReferenceCode = nameof(ReferenceCode);
			public const string RelatedPartyContactID = nameof(RelatedPartyContactID);
			public const string Subject = nameof(Subject);
		}
	}
}

namespace UniversalMigrator.Extract.PerfectLaw.Constants
{
	/// <summary>The columns of the client and calendar rows.</summary>
	internal static class Columns
	{
		/// <summary>
		/// This Columns class is in the Constants namespace, so it is a different type from
		/// Statements.Columns and SqlServer.Columns; which one a file reaches by the bare name
		/// depends on its usings.
		/// </summary>
		internal static class CalendarEntryArchived
		{
			public const string Client_Code = nameof(Client_Code);
			public const string Date = nameof(Date);
			public const string Description = nameof(Description);
			public const string Event_Id = nameof(Event_Id);
			public const string File_Code = nameof(File_Code);
			public const string Location_Code = nameof(Location_Code);
			/// <summary>
			/// Starts, Date and Time are three separate columns of one archived calendar row.
			/// </summary>
			public const string Starts = nameof(Starts);
			public const string Time = nameof(Time);
			public const string Username = nameof(Username);
		}

		/// <summary>
		/// Id, Record_Id and User_Id are three distinct columns; the underscore is part of each
		/// value.
		/// </summary>
		internal static class CalendarEntryRelatedUser
		{
			public const string Id = nameof(Id);
			public const string Record_Id = nameof(Record_Id);
			public const string User_Id = nameof(User_Id);
		}

		/// <summary>
		/// Name, Notes and Ref are the only client columns named here; Notes has the same text as
		/// Nouns.Notes in the Agents namespace but is a separate constant.
		/// </summary>
		internal static class ClientContact
		{
			public const string Name = nameof(Name);
			public const string Notes = nameof(Notes);
			public const string Ref = nameof(Ref);
		}
	}

	/// <summary>The queries of the client and calendar rows.</summary>
	internal static class Queries
	{
		/// <summary>
		/// The archived calendar entries and the archived relations each have their own query,
		/// apart from the non-archived ListCalendarEntryRelations.
		/// </summary>
		public const string ListCalendarEntriesArchived = nameof(ListCalendarEntriesArchived);
		public const string ListCalendarEntryRelations = nameof(ListCalendarEntryRelations);
		public const string ListCalendarEntryRelationsArchived = nameof(ListCalendarEntryRelationsArchived);
		public const string ListClients = nameof(ListClients);
	}
}

namespace UniversalMigrator.Extract.PerfectLaw.Agents
{
	/// <summary>The id prefixes of the agents.</summary>
	internal static class TableNames
	{
		/// <summary>
		/// TableNames and Constants both define ActivityTagActivityCode and ActivityTagTaskCode
		/// with equal text; as separate constants, an id prefix and a link suffix can change
		/// independently.
		/// </summary>
		public const string ActivityTagActivityCode = nameof(ActivityTagActivityCode);
		public const string ActivityTagTaskCode = nameof(ActivityTagTaskCode);
		public const string ClientContact = nameof(ClientContact);
		public const string CustomField = nameof(CustomField);
		public const string MatterParticipatingUser = nameof(MatterParticipatingUser);
		public const string MatterRelatedMatter = nameof(MatterRelatedMatter);
		public const string Office = nameof(Office);
		public const string RelatedPartyContact = nameof(RelatedPartyContact);
		public const string StaticCustomField = nameof(StaticCustomField);
		public const string VendorContact = nameof(VendorContact);
	}

	/// <summary>The suffixes of the activity tag links.</summary>
	internal static class Constants
	{
		/// <summary>
		/// Inside the Agents namespace the simple name Constants binds to this class, not to the
		/// PerfectLaw.Constants namespace one level up.
		/// </summary>
		public const string ActivityTagActivityCode = nameof(ActivityTagActivityCode);
		public const string ActivityTagTaskCode = nameof(ActivityTagTaskCode);
	}
}

namespace UniversalMigrator.Extract.PerfectLaw.Agents
{
	/// <summary>The nouns that the contact agent builds its note ids from.</summary>
	internal static class Nouns
	{
		/// <summary>
		/// Same text as Columns.ClientContact.Notes, but a separate constant in another namespace.
		/// </summary>
		public const string Notes = nameof(Notes);
	}

	/// <summary>The suffixes of the client address agent's phone and email ids.</summary>
	internal static class WellKnownCommsKinds
	{
		/// <summary>
		/// Work is the only kind named, so the client address agent's phone and email ids take the
		/// same suffix.
		/// </summary>
		public const string Work = nameof(Work);
	}

	/// <summary>The codes of the vendor address agent's phone and email ids.</summary>
	internal static class PerfectLawCodeNames
	{
		/// <summary>
		/// Three separate codes for the vendor address: fax, work email and work phone.
		/// </summary>
		public const string VendorFax = nameof(VendorFax);
		public const string VendorWorkEmail = nameof(VendorWorkEmail);
		public const string VendorWorkPhone = nameof(VendorWorkPhone);
	}
}

namespace UniversalMigrator.Extract.PerfectLaw.Legacy
{
	internal partial record ExpenseActivityTemplate
	{
		/// <summary>The id of a template row that has none.</summary>
		public const string DefaultId = nameof(DefaultId);
	}
}
