// The text of these tables (query texts, table, column and field names, id prefixes, category
// names and the characters of the records' printed form) is not in this repository: each constant
// gives its own name.
namespace UniversalMigrator.Extract.AderantExpert
{
	/// <summary>
	/// Text that a record is given where its source has none.
	/// </summary>
	internal static class Invariably
	{
		/// <summary>
		/// The text itself, or empty text for null (and when no text is given).
		/// </summary>
		public static string NullStringAsEmpty(string? Input = null) => Input ?? string.Empty;
	}

	/// <summary>
	/// Column names shared by several readers, in ordinal order. Capitalised names such as
	/// Allow_Hard therefore come before lower-case ones such as allday, and a new name should be
	/// placed to keep that order.
	/// </summary>
	internal static class Columns
	{
		/// <summary>
		/// Being const, each value is fixed at compile time, so these names can serve as switch
		/// labels, attribute arguments or parts of other constants.
		/// </summary>
		public const string Allow_Hard = nameof(Allow_Hard);
		public const string Allow_Soft = nameof(Allow_Soft);
		public const string BillNo = nameof(BillNo);
		public const string Code = nameof(Code);
		public const string Contract_No = nameof(Contract_No);
		public const string Create_Date = nameof(Create_Date);
		/// <summary>
		/// Description and the lower-case description further down are separate members, because C#
		/// tells names apart by case. Using the wrong one yields the other spelling of the text.
		/// </summary>
		public const string Description = nameof(Description);
		public const string Final_Ref = nameof(Final_Ref);
		public const string Long_Code = nameof(Long_Code);
		public const string Period = nameof(Period);
		public const string Prebill_Ref = nameof(Prebill_Ref);
		public const string Subtotal = nameof(Subtotal);
		public const string Unit_Entd = nameof(Unit_Entd);
		public const string Unit_Posted = nameof(Unit_Posted);
		public const string allday = nameof(allday);
		public const string attendees = nameof(attendees);
		public const string calendarcategory = nameof(calendarcategory);
		public const string client_alias = nameof(client_alias);
		public const string client_note = nameof(client_note);
		public const string dateadded = nameof(dateadded);
		public const string datefrom = nameof(datefrom);
		public const string datelastmod = nameof(datelastmod);
		public const string dateto = nameof(dateto);
		public const string description = nameof(description);
		public const string displaylongname = nameof(displaylongname);
		public const string displayname = nameof(displayname);
		public const string displaynumber = nameof(displaynumber);
		public const string displaywithname = nameof(displaywithname);
		public const string exchangemeeting = nameof(exchangemeeting);
		public const string inactive = nameof(inactive);
		public const string lastmoduser = nameof(lastmoduser);
		public const string location = nameof(location);
		public const string matter = nameof(matter);
		public const string participatinguser = nameof(participatinguser);
		/// <summary>
		/// recordid, matter, userid and participatinguser are kept exactly as written. Since nameof
		/// takes the text from the member name, renaming a member changes the text it gives.
		/// </summary>
		public const string recordid = nameof(recordid);
		public const string status = nameof(status);
		public const string subject = nameof(subject);
		public const string userid = nameof(userid);
	}

	/// <summary>
	/// tblmatter and tblMatter further down are two distinct classes, because C# names are
	/// case-sensitive. The matter's own names sit here, and the creation and modification names sit
	/// in tblMatter.
	/// </summary>
	internal static class tblmatter
	{
		public const string ApprovingPartner = nameof(ApprovingPartner);
		public const string BillingPartner = nameof(BillingPartner);
		public const string ClientId = nameof(ClientId);
		public const string ClosingFeeEarner = nameof(ClosingFeeEarner);
		public const string CommentId = nameof(CommentId);
		public const string DateClosed = nameof(DateClosed);
		public const string DateOpened = nameof(DateOpened);
		public const string DepartmentId = nameof(DepartmentId);
		public const string DescId = nameof(DescId);
		public const string MatterDescDisplay = nameof(MatterDescDisplay);
		/// <summary>
		/// MatterId and mattersysno are both here; tbltime also has a mattersysno whose text is the
		/// same.
		/// </summary>
		public const string MatterId = nameof(MatterId);
		public const string MatterNumberDisplay = nameof(MatterNumberDisplay);
		public const string MatterStatus = nameof(MatterStatus);
		public const string OfficeId = nameof(OfficeId);
		public const string OpenFeeEarner = nameof(OpenFeeEarner);
		public const string PracticeArea = nameof(PracticeArea);
		public const string ProfId = nameof(ProfId);
		public const string Reference1 = nameof(Reference1);
		public const string ResponsiblePartner = nameof(ResponsiblePartner);
		/// <summary>
		/// Table is a name like the rest, not the table's own name: tblmatter.Table is the text
		/// Table.
		/// </summary>
		public const string Table = nameof(Table);
		public const string mattersysno = nameof(mattersysno);
	}

	/// <summary>
	/// Groups names by record type, one nested class each. A name such as Updated_At recurs in
	/// every group with the same text, and the class path is what tells them apart.
	/// </summary>
	internal static class Keys
	{
		/// <summary>
		/// Every group carries SQLQuery and Subject beside its column names.
		/// </summary>
		internal static class PickListItem1
		{
			public const string Created_At = nameof(Created_At);
			public const string Created_By = nameof(Created_By);
			public const string IsActive = nameof(IsActive);
			public const string PickListItem1_ID = nameof(PickListItem1_ID);
			public const string PickList_ID = nameof(PickList_ID);
			public const string ReferenceCode = nameof(ReferenceCode);
			public const string SQLQuery = nameof(SQLQuery);
			public const string Subject = nameof(Subject);
			public const string Updated_At = nameof(Updated_At);
			public const string Updated_By = nameof(Updated_By);
		}
		internal static class PickListItem2
		{
			public const string Created_At = nameof(Created_At);
			public const string Created_By = nameof(Created_By);
			public const string IsActive = nameof(IsActive);
			/// <summary>
			/// The second-level item has a PickListItem1_ID beside its own PickListItem2_ID. Its
			/// text equals Keys.PickListItem1.PickListItem1_ID.
			/// </summary>
			public const string PickListItem1_ID = nameof(PickListItem1_ID);
			public const string PickListItem2_ID = nameof(PickListItem2_ID);
			public const string ReferenceCode = nameof(ReferenceCode);
			public const string SQLQuery = nameof(SQLQuery);
			public const string Subject = nameof(Subject);
			public const string Updated_At = nameof(Updated_At);
			public const string Updated_By = nameof(Updated_By);
		}
		/// <summary>
		/// PracticeArea and Rank have only an id, SQLQuery, Subject and Updated_At, without the
		/// IsActive or ReferenceCode of the other groups.
		/// </summary>
		internal static class PracticeArea
		{
			public const string PracticeArea_ID = nameof(PracticeArea_ID);
			public const string SQLQuery = nameof(SQLQuery);
			public const string Subject = nameof(Subject);
			public const string Updated_At = nameof(Updated_At);
		}
		internal static class Rank
		{
			public const string Rank_ID = nameof(Rank_ID);
			public const string SQLQuery = nameof(SQLQuery);
			public const string Subject = nameof(Subject);
			public const string Updated_At = nameof(Updated_At);
		}
		/// <summary>
		/// RateClass adds a Currency key; like the rest, its value is just the word Currency.
		/// </summary>
		internal static class RateClass
		{
			public const string Currency = nameof(Currency);
			public const string IsActive = nameof(IsActive);
			public const string RateClass_ID = nameof(RateClass_ID);
			public const string ReferenceCode = nameof(ReferenceCode);
			public const string SQLQuery = nameof(SQLQuery);
			public const string Subject = nameof(Subject);
			public const string Updated_At = nameof(Updated_At);
		}
	}

	/// <summary>
	/// The RecordTypes names have the same text as the DocumentFile and DocumentFileStream reader
	/// types that LegacyDatabase registers. PacketNames.DocumentFile below gives the same text too.
	/// </summary>
	internal static class DocValues
	{
		internal static class RecordTypes
		{
			public const string DocumentFile = nameof(DocumentFile);
			public const string DocumentFileStream = nameof(DocumentFileStream);
		}
		/// <summary>
		/// Field names of the document record in ordinal order. DisplayOrder and DocCkOutAt come
		/// after Created_By because capital C sorts before D.
		/// </summary>
		internal static class Trim
		{
			public const string Accessed_At = nameof(Accessed_At);
			public const string CheckedOutBy = nameof(CheckedOutBy);
			public const string Contact_Id = nameof(Contact_Id);
			public const string Content_Bytes = nameof(Content_Bytes);
			public const string Content_Path = nameof(Content_Path);
			public const string Created_At = nameof(Created_At);
			public const string Created_By = nameof(Created_By);
			public const string DisplayOrder = nameof(DisplayOrder);
			public const string DocCkOutAt = nameof(DocCkOutAt);
			public const string DocCkOutBy = nameof(DocCkOutBy);
			/// <summary>
			/// DocumentSk here and Document_Sk in ColumnNames differ by the underscore, so their
			/// texts are not interchangeable.
			/// </summary>
			public const string DocumentSk = nameof(DocumentSk);
			public const string DocumentType1_Id = nameof(DocumentType1_Id);
			public const string DocumentType2_Id = nameof(DocumentType2_Id);
			public const string Document_Name = nameof(Document_Name);
			public const string Document_Note = nameof(Document_Note);
			public const string IsActive = nameof(IsActive);
			public const string Matter_Id = nameof(Matter_Id);
			public const string Updated_At = nameof(Updated_At);
			public const string Updated_By = nameof(Updated_By);
		}
	}

	/// <summary>
	/// Names in underscore form: FK_ names sit beside the plain ones, and the Document_Stream_
	/// names cover the stream's times, path, path SHA2 and size.
	/// </summary>
	internal static class ColumnNames
	{
		public const string Active = nameof(Active);
		public const string Created = nameof(Created);
		public const string Date_Checked_Out = nameof(Date_Checked_Out);
		public const string Display_Order = nameof(Display_Order);
		/// <summary>
		/// Document_Name has the same text as DocValues.Trim.Document_Name, so either constant
		/// gives one string.
		/// </summary>
		public const string Document_Name = nameof(Document_Name);
		public const string Document_Note_Text = nameof(Document_Note_Text);
		public const string Document_Sk = nameof(Document_Sk);
		public const string Document_Id = nameof(Document_Id);
		public const string File_Path = nameof(File_Path);
		public const string File_Type = nameof(File_Type);
		public const string Document_Stream_Creation = nameof(Document_Stream_Creation);
		public const string Document_Stream_LastAccess = nameof(Document_Stream_LastAccess);
		public const string Document_Stream_LastWrite = nameof(Document_Stream_LastWrite);
		public const string Document_Stream_Path = nameof(Document_Stream_Path);
		public const string Document_Stream_Path_SHA2 = nameof(Document_Stream_Path_SHA2);
		public const string Document_Stream_Size = nameof(Document_Stream_Size);
		public const string FK_Checked_Out_By = nameof(FK_Checked_Out_By);
		public const string FK_Contact = nameof(FK_Contact);
		public const string FK_Created_By = nameof(FK_Created_By);
		public const string FK_Document_Type1 = nameof(FK_Document_Type1);
		public const string FK_Document_Type2 = nameof(FK_Document_Type2);
		public const string FK_Last_Modified_By = nameof(FK_Last_Modified_By);
		public const string FK_Matter = nameof(FK_Matter);
		/// <summary>
		/// Id and Last_Modified have the same text as the Id and Last_Modified of
		/// PersonContactDetailsIdentifiers, and PickListIdentifiers has these two names as well.
		/// </summary>
		public const string Id = nameof(Id);
		public const string Last_Modified = nameof(Last_Modified);
	}

	/// <summary>
	/// Field names of the person details record in ordinal order. Race__Ethnicity keeps its double
	/// underscore, and so does its text.
	/// </summary>
	internal static class PersonContactDetailsIdentifiers
	{
		public const string ChildCount = nameof(ChildCount);
		public const string DoB = nameof(DoB);
		public const string DoD = nameof(DoD);
		public const string DriversLicense = nameof(DriversLicense);
		public const string FamilyNote_Id = nameof(FamilyNote_Id);
		public const string Gender = nameof(Gender);
		public const string Height = nameof(Height);
		public const string Id = nameof(Id);
		public const string Last_Modified = nameof(Last_Modified);
		public const string Marital_Status = nameof(Marital_Status);
		public const string MiscNote_Id = nameof(MiscNote_Id);
		public const string Occupation = nameof(Occupation);
		/// <summary>
		/// Phone_Car and Phone_Cell have the same text as the two members of
		/// PhoneAddressPacketNames.
		/// </summary>
		public const string Phone_Car = nameof(Phone_Car);
		public const string Phone_Cell = nameof(Phone_Cell);
		public const string Phone_Home = nameof(Phone_Home);
		public const string Prefix = nameof(Prefix);
		public const string Race__Ethnicity = nameof(Race__Ethnicity);
		public const string SSN = nameof(SSN);
		public const string Suffix = nameof(Suffix);
		public const string Title = nameof(Title);
		public const string Weight = nameof(Weight);
	}

	/// <summary>
	/// Every name starts with cost_ActivityTime_ or cost_TransType_. IncomingQueries holds the two
	/// list names, TimeActivity_List and TransactionType_List, that sit beside these two groups.
	/// </summary>
	internal static class IncomingColumnNames
	{
		public const string cost_ActivityTime_ActivityCode_Id = nameof(cost_ActivityTime_ActivityCode_Id);
		public const string cost_ActivityTime_BilledDuration = nameof(cost_ActivityTime_BilledDuration);
		public const string cost_ActivityTime_BilledTotal = nameof(cost_ActivityTime_BilledTotal);
		public const string cost_ActivityTime_CreatedBy = nameof(cost_ActivityTime_CreatedBy);
		public const string cost_ActivityTime_Date = nameof(cost_ActivityTime_Date);
		public const string cost_ActivityTime_Id = nameof(cost_ActivityTime_Id);
		public const string cost_ActivityTime_Invoice_Id = nameof(cost_ActivityTime_Invoice_Id);
		public const string cost_ActivityTime_Last_Modified = nameof(cost_ActivityTime_Last_Modified);
		public const string cost_ActivityTime_Matter_Id = nameof(cost_ActivityTime_Matter_Id);
		public const string cost_ActivityTime_Note_Id = nameof(cost_ActivityTime_Note_Id);
		public const string cost_ActivityTime_PhaseCode_Id = nameof(cost_ActivityTime_PhaseCode_Id);
		public const string cost_ActivityTime_Status = nameof(cost_ActivityTime_Status);
		public const string cost_ActivityTime_TaskCode_Id = nameof(cost_ActivityTime_TaskCode_Id);
		public const string cost_ActivityTime_TemplateCodes_Id = nameof(cost_ActivityTime_TemplateCodes_Id);
		/// <summary>
		/// TimeKeeper2_Id sorts before TimeKeeper_Id because ordinal order puts the digit 2 before
		/// the underscore.
		/// </summary>
		public const string cost_ActivityTime_TimeKeeper2_Id = nameof(cost_ActivityTime_TimeKeeper2_Id);
		public const string cost_ActivityTime_TimeKeeper_Id = nameof(cost_ActivityTime_TimeKeeper_Id);
		public const string cost_ActivityTime_ToBill_Duration = nameof(cost_ActivityTime_ToBill_Duration);
		public const string cost_ActivityTime_ToBill_Total = nameof(cost_ActivityTime_ToBill_Total);
		public const string cost_TransType_Desc = nameof(cost_TransType_Desc);
		public const string cost_TransType_Id = nameof(cost_TransType_Id);
		public const string cost_TransType_Last_Modified = nameof(cost_TransType_Last_Modified);
	}

	/// <summary>
	/// Lower-case field names, kept exactly as they stand. A single letter fixed to the front, as
	/// in dcrt or nkey, is part of the text.
	/// </summary>
	internal static class todo_list_fields
	{
		public const string blnactive = nameof(blnactive);
		public const string cassignedby = nameof(cassignedby);
		public const string cassignedto = nameof(cassignedto);
		public const string ccrt = nameof(ccrt);
		public const string clastmod = nameof(clastmod);
		public const string cmppercentcomplete = nameof(cmppercentcomplete);
		public const string cusr = nameof(cusr);
		public const string dcompleted = nameof(dcompleted);
		public const string dcrt = nameof(dcrt);
		public const string dlastmod = nameof(dlastmod);
		public const string nkey = nameof(nkey);
		public const string nmattid = nameof(nmattid);
		public const string nmppercentcomplete = nameof(nmppercentcomplete);
		public const string task_id = nameof(task_id);
	}

	/// <summary>
	/// Sixteen category names with abbreviations such as Acct_Firm and Clnt_Refer. Each value is
	/// the abbreviated word itself, not a longer label.
	/// </summary>
	internal static class ContactCategory
	{
		public const string Acct_Firm = nameof(Acct_Firm);
		public const string Acquisition = nameof(Acquisition);
		public const string Affiliation = nameof(Affiliation);
		public const string Client_Cont = nameof(Client_Cont);
		public const string Clnt_Refer = nameof(Clnt_Refer);
		public const string Competition = nameof(Competition);
		public const string Employee = nameof(Employee);
		public const string Mailing = nameof(Mailing);
		public const string Matt_Refer = nameof(Matt_Refer);
		public const string Name_Link = nameof(Name_Link);
		public const string Party = nameof(Party);
		public const string Payee = nameof(Payee);
		public const string Payor = nameof(Payor);
		public const string Policy = nameof(Policy);
		public const string Rolodex = nameof(Rolodex);
		public const string Vendor_Cont = nameof(Vendor_Cont);
	}

	/// <summary>
	/// Nested classes let a name be written as a dotted path such as
	/// Document.Version.Document.Store.Stream.Id, but only the last part becomes the text. Every Id
	/// in this tree is the same text, Id.
	/// </summary>
	internal static class Document
	{
		internal static class Version
		{
			public const string Created_At = nameof(Created_At);
			public const string Created_By = nameof(Created_By);
			/// <summary>
			/// Inside Version, this nested Document hides the outer Document class. A bare Document
			/// there therefore refers to Document.Version.Document.
			/// </summary>
			internal static class Document
			{
				public const string Id = nameof(Id);
				internal static class Store
				{
					public const string Id = nameof(Id);
					internal static class Stream
					{
						public const string Id = nameof(Id);
					}
				}
				/// <summary>
				/// A second Version nested under Document.Version.Document; its Note is reached as
				/// Document.Version.Document.Version.Note.
				/// </summary>
				internal static class Version
				{
					public const string Note = nameof(Note);
				}
			}
			/// <summary>
			/// Path, Size and Type of the version's file. Original.File further down is a different
			/// class with the same short name.
			/// </summary>
			internal static class File
			{
				public const string Path = nameof(Path);
				public const string Size = nameof(Size);
				public const string Type = nameof(Type);
			}
			/// <summary>
			/// Id, IsActive, the Updated names and Version_Number belong directly to Version,
			/// though they are declared after its nested classes; C# does not care about that
			/// order.
			/// </summary>
			public const string Id = nameof(Id);
			public const string IsActive = nameof(IsActive);
			internal static class Original
			{
				internal static class File
				{
					public const string Name = nameof(Name);
				}
			}
			public const string Updated_At = nameof(Updated_At);
			public const string Updated_By = nameof(Updated_By);
			public const string Version_Number = nameof(Version_Number);
		}
	}

	/// <summary>
	/// Activity.Matter.ID is nested the same way as the Document tree. ID here is upper-case,
	/// unlike the Id used under Document.
	/// </summary>
	internal static class Expense
	{
		internal static class Activity
		{
			internal static class Matter
			{
				public const string ID = nameof(ID);
			}
		}
		public const string Activity_Template_ID = nameof(Activity_Template_ID);
		public const string Billed_Total = nameof(Billed_Total);
		public const string Billed_Units = nameof(Billed_Units);
		public const string Created_By = nameof(Created_By);
		public const string Date = nameof(Date);
		public const string Invoice_ID = nameof(Invoice_ID);
		public const string Report_Note_ID = nameof(Report_Note_ID);
		/// <summary>
		/// Select, Status and Type are plain names: Expense.Select is the text Select, not a query.
		/// </summary>
		public const string Select = nameof(Select);
		public const string Status = nameof(Status);
		public const string To_Bill_Total = nameof(To_Bill_Total);
		public const string To_Bill_Units = nameof(To_Bill_Units);
		public const string Type = nameof(Type);
		public const string Updated_At = nameof(Updated_At);
	}

	/// <summary>
	/// tblTime and tbltime are distinct classes that differ only by case. LastModifiedDateTime here
	/// has the same text as tblMatter.LastModifiedDateTime.
	/// </summary>
	internal static class tblTime
	{
		public const string LastModifiedDateTime = nameof(LastModifiedDateTime);
	}

	/// <summary>
	/// Time entry names; mattersysno gives the same text as tblmatter.mattersysno.
	/// </summary>
	internal static class tbltime
	{
		public const string DateTimeEntered = nameof(DateTimeEntered);
		public const string FeeExpenseTotal = nameof(FeeExpenseTotal);
		public const string InvoiceId = nameof(InvoiceId);
		public const string Poundage = nameof(Poundage);
		public const string TimeId = nameof(TimeId);
		public const string TransType = nameof(TransType);
		public const string mattersysno = nameof(mattersysno);
	}

	/// <summary>
	/// Each constant is the name of a character, not the character: DocCharacters.Comma is the five
	/// letters Comma, not a comma.
	/// </summary>
	internal static class DocCharacters
	{
		public const string Close_Brace = nameof(Close_Brace);
		public const string Comma = nameof(Comma);
		public const string Open_Brace = nameof(Open_Brace);
		public const string White_Space = nameof(White_Space);
	}

	/// <summary>
	/// Creation and modification names for the matter table. tblmatter above is a different class.
	/// </summary>
	internal static class tblMatter
	{
		public const string Created_By = nameof(Created_By);
		public const string Created_Date = nameof(Created_Date);
		public const string LastModifiedDateTime = nameof(LastModifiedDateTime);
		public const string Last_Modified_By = nameof(Last_Modified_By);
	}

	internal static class taskdetails_fields
	{
		public const string TABLE_NAME = nameof(TABLE_NAME);
		public const string ccntrl_row = nameof(ccntrl_row);
		public const string cparticipants = nameof(cparticipants);
		public const string csubject = nameof(csubject);
		public const string dduedate = nameof(dduedate);
		public const string dstartdate = nameof(dstartdate);
		public const string npriority = nameof(npriority);
		public const string xrichtextdescription = nameof(xrichtextdescription);
	}

	/// <summary>
	/// Uses Reference_Code with an underscore, where the Keys groups write ReferenceCode. The two
	/// spellings are different texts.
	/// </summary>
	internal static class PickListIdentifiers
	{
		public const string Created_At = nameof(Created_At);
		public const string Created_By = nameof(Created_By);
		public const string Id = nameof(Id);
		public const string Last_Modified = nameof(Last_Modified);
		public const string Last_Modified_By = nameof(Last_Modified_By);
		public const string Reference_Code = nameof(Reference_Code);
		public const string Subject = nameof(Subject);
	}

	/// <summary>
	/// The six names match one for one, in the same order, AFWorkType's six ids and the six
	/// ActivityTag readers that LegacyDatabase registers. Adding a category means adding to all
	/// three.
	/// </summary>
	internal static class FirmActivityTaggingCategoryPacketNames
	{
		public const string FirmActivity = nameof(FirmActivity);
		public const string FirmActivitySet = nameof(FirmActivitySet);
		public const string FirmCost = nameof(FirmCost);
		public const string FirmPhase = nameof(FirmPhase);
		public const string FirmTask = nameof(FirmTask);
		public const string FirmTaskSet = nameof(FirmTaskSet);
	}

	internal static class AFWorkType
	{
		public const string ActivityId = nameof(ActivityId);
		public const string ActivitySetId = nameof(ActivitySetId);
		public const string CostId = nameof(CostId);
		public const string PhaseId = nameof(PhaseId);
		public const string TaskId = nameof(TaskId);
		public const string TaskSetId = nameof(TaskSetId);
	}

	/// <summary>
	/// The Email_ and Internet_Addr names sit side by side as five separate texts.
	/// </summary>
	internal static class ContactEmailAddressPacketNames
	{
		public const string Email_Org = nameof(Email_Org);
		public const string Email_Other = nameof(Email_Other);
		public const string Internet_Addr = nameof(Internet_Addr);
		public const string Internet_Addr_Other = nameof(Internet_Addr_Other);
		public const string Internet_Addr_Person = nameof(Internet_Addr_Person);
	}

	/// <summary>
	/// TABLE_NAME is the word itself, not a table's name; nlinkto and ntasklink are kept as
	/// written.
	/// </summary>
	internal static class todo_userlink_fields
	{
		public const string TABLE_NAME = nameof(TABLE_NAME);
		public const string ccntrl_row = nameof(ccntrl_row);
		public const string nlinkto = nameof(nlinkto);
		public const string ntasklink = nameof(ntasklink);
	}

	/// <summary>
	/// PersonContactDetails has the same text as the Legacy.PersonContactDetails reader's type
	/// name. PickLists differs from the PickList type by its final s.
	/// </summary>
	internal static class Tables
	{
		public const string PersonContactDetails = nameof(PersonContactDetails);
		public const string PickLists = nameof(PickLists);
		public const string aderant_calendar = nameof(aderant_calendar);
		public const string aderant_client = nameof(aderant_client);
	}

	/// <summary>
	/// DocumentFile and DocumentFileVersion share their text with reader type names.
	/// DocumentCategory1 and DocumentCategory2 differ only by the digit.
	/// </summary>
	internal static class PacketNames
	{
		public const string DocumentCategory1 = nameof(DocumentCategory1);
		public const string DocumentCategory2 = nameof(DocumentCategory2);
		public const string Document = nameof(Document);
		public const string DocumentFile = nameof(DocumentFile);
		public const string DocumentFileVersion = nameof(DocumentFileVersion);
	}

	internal static class IncomingQueries
	{
		public const string TimeActivity_List = nameof(TimeActivity_List);
		public const string TransactionType_List = nameof(TransactionType_List);
	}

	/// <summary>
	/// Another Last_Modified: its value equals ColumnNames.Last_Modified, so the text alone does
	/// not show which class it came from.
	/// </summary>
	internal static class Expense_Window_Columns
	{
		public const string Last_Modified = nameof(Last_Modified);
	}

	internal static class PhoneAddressPacketNames
	{
		public const string Phone_Car = nameof(Phone_Car);
		public const string Phone_Cell = nameof(Phone_Cell);
	}

	/// <summary>
	/// General.ID and Migration.Id differ by case, so they give different texts.
	/// </summary>
	internal static class General
	{
		public const string ID = nameof(ID);
	}

	internal static class DocumentVersions
	{
		public const string SelectActiveFileVersions = nameof(SelectActiveFileVersions);
	}

	internal static class Migration
	{
		public const string Id = nameof(Id);
	}
}

// The readers name these namespaces for their tables; the tables stand in the part's namespace
// above, so these hold nothing of their own.
namespace UniversalMigrator.Extract.AderantExpert.Properties
{
}

namespace UniversalMigrator.Extract.AderantExpert.Primitives
{
}

namespace UniversalMigrator.Extract.AderantExpert.Legacy
{
	/// <summary>
	/// The reference codes of the pick lists that the caches look up.
	/// </summary>
	partial record PickList
	{
		/// <summary>
		/// IDs becomes a nested class of the PickList record that LegacyDatabase registers through
		/// Legacy.PickList.ListAsync. DocType is therefore reached as PickList.IDs.DocType.
		/// </summary>
		internal static class IDs
		{
			public const string DocType = nameof(DocType);
		}
	}
}
