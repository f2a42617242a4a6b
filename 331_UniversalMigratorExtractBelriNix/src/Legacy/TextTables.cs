// The text of these tables (the legacy database's queries, column names and stored texts, the id
// prefixes and parts, and the default texts) is not in this repository; each constant, property or
// accessor gives its own name.

namespace UniversalMigrator.Extract.BelriNix.Legacy
{
	/// <summary>
	/// Query text for documents; ContactPostalAddressQuery and ContactPhoneNumberQuery also name
	/// their member Csv, so only the class name tells the three apart.
	/// </summary>
	internal static class DocumentQuery
	{
		public const string Csv = nameof(Csv);
	}

	/// <summary>
	/// Column names grouped by the record they belong to; each nested class is a separate scope, so
	/// Id, Subject and Date can repeat across them.
	/// </summary>
	internal static class FieldNames
	{

		/// <summary>
		/// Document-site columns: the site's id, its subject, its mode and the two paths a site
		/// records.
		/// </summary>
		internal static class DocumentSite
		{
			public const string Id = nameof(Id);
			public const string InstallPath = nameof(InstallPath);
			public const string Mode = nameof(Mode);
			public const string RepPath = nameof(RepPath);
			public const string SiteId = nameof(SiteId);
			public const string Subject = nameof(Subject);
		}

		/// <summary>
		/// Email columns; Date and Created_At each have a companion _Time column, and the container
		/// is named both as a legal case and as a matter.
		/// </summary>
		internal static class Email
		{
			public const string Container_LegalCaseId = nameof(Container_LegalCaseId);
			public const string Container_MatterId = nameof(Container_MatterId);
			public const string Created_At = nameof(Created_At);
			public const string Created_At_Time = nameof(Created_At_Time);
			public const string Date = nameof(Date);
			public const string Date_Time = nameof(Date_Time);
			public const string DescriptionNoteId = nameof(DescriptionNoteId);
			public const string From_UserId = nameof(From_UserId);
			public const string Id = nameof(Id);
			public const string Subject = nameof(Subject);
		}

		/// <summary>
		/// Stored enumeration texts grouped by record and field, so the same field name, Direction,
		/// holds different words for each record.
		/// </summary>
		internal static class EnumerationXml
		{

			internal static class Email
			{

				/// <summary>
				/// Email direction takes Inbound or Outbound, while mail-log direction takes
				/// Received or Sent; a reader must match against the set that belongs to its own
				/// record.
				/// </summary>
				internal static class Direction
				{
					public const string Inbound = nameof(Inbound);
					public const string Outbound = nameof(Outbound);
				}
			}

			internal static class MailLog
			{

				internal static class Direction
				{
					public const string Received = nameof(Received);
					public const string Sent = nameof(Sent);
				}
			}

			internal static class Matter
			{

				internal static class Status
				{
					public const string Closed = nameof(Closed);
					public const string Open = nameof(Open);
				}
			}
		}

		/// <summary>
		/// Mail-log columns; there are two parent columns, Parent_EmailMId and Parent_MailLogMId,
		/// and, as with Email, Date has a companion Date_Time.
		/// </summary>
		internal static class MailLog
		{
			public const string ContactId = nameof(ContactId);
			public const string Created_By_UserId = nameof(Created_By_UserId);
			public const string Date = nameof(Date);
			public const string Date_Time = nameof(Date_Time);
			public const string DescriptionNoteId = nameof(DescriptionNoteId);
			public const string Id = nameof(Id);
			public const string MailDirection = nameof(MailDirection);
			public const string MailTypeId = nameof(MailTypeId);
			public const string Parent_EmailMId = nameof(Parent_EmailMId);
			public const string Parent_MailLogMId = nameof(Parent_MailLogMId);
			public const string Subject = nameof(Subject);
			public const string UserId = nameof(UserId);
		}
	}

	/// <summary>
	/// A second set of column names, grouped by record in Fields rather than FieldNames. TaskEntry,
	/// User, UserGroup and XLink each carry a member named INFORMATION_SCHEMA__TABLE_NAME, so only
	/// the nested class tells those members apart.
	/// </summary>
	internal static class Fields
	{

		internal static class Entity_Thing
		{
			public const string TableName = nameof(TableName);
		}

		/// <summary>
		/// Task-entry columns: both the container and the parent come as id-and-type pairs, and the
		/// due moment and the update moment are each split into a date column and a time column.
		/// </summary>
		internal static class TaskEntry
		{
			public const string AssignedToUserId = nameof(AssignedToUserId);
			public const string Closed_At = nameof(Closed_At);
			public const string Conclusion = nameof(Conclusion);
			public const string ConclusionNoteId = nameof(ConclusionNoteId);
			public const string Container_Id = nameof(Container_Id);
			public const string Container_Type = nameof(Container_Type);
			public const string Created_At = nameof(Created_At);
			public const string Created_By = nameof(Created_By);
			public const string Due_Date = nameof(Due_Date);
			public const string Due_Time = nameof(Due_Time);
			public const string Explanation = nameof(Explanation);
			public const string ExplanationNoteId = nameof(ExplanationNoteId);
			public const string INFORMATION_SCHEMA__TABLE_NAME = nameof(INFORMATION_SCHEMA__TABLE_NAME);
			public const string Id = nameof(Id);
			public const string Parent_Id = nameof(Parent_Id);
			public const string Parent_Type = nameof(Parent_Type);
			public const string Priority = nameof(Priority);
			public const string Status = nameof(Status);
			public const string Subject = nameof(Subject);
			public const string Type_Id = nameof(Type_Id);
			public const string Updated_At = nameof(Updated_At);
			public const string Updated_At_Time = nameof(Updated_At_Time);
			public const string Updated_By = nameof(Updated_By);
		}

		/// <summary>
		/// User columns, including links by id to a contact, a user group and a user type.
		/// </summary>
		internal static class User
		{
			public const string ContactId = nameof(ContactId);
			public const string INFORMATION_SCHEMA__TABLE_NAME = nameof(INFORMATION_SCHEMA__TABLE_NAME);
			public const string Id = nameof(Id);
			public const string Initials = nameof(Initials);
			public const string OfficeReferenceCode = nameof(OfficeReferenceCode);
			public const string Password = nameof(Password);
			public const string Status = nameof(Status);
			public const string UserGroup_Id = nameof(UserGroup_Id);
			public const string UserType_Id = nameof(UserType_Id);
			public const string Username = nameof(Username);
		}

		internal static class UserGroup
		{
			public const string INFORMATION_SCHEMA__TABLE_NAME = nameof(INFORMATION_SCHEMA__TABLE_NAME);
			public const string Id = nameof(Id);
			public const string Name = nameof(Name);
		}

		/// <summary>
		/// Link columns: container, item and related-to each come as an id-and-type pair, and
		/// RelationshipType sits beside them.
		/// </summary>
		internal static class XLink
		{
			public const string Container_Id = nameof(Container_Id);
			public const string Container_Type = nameof(Container_Type);
			public const string INFORMATION_SCHEMA__TABLE_NAME = nameof(INFORMATION_SCHEMA__TABLE_NAME);
			public const string Id = nameof(Id);
			public const string Item_Id = nameof(Item_Id);
			public const string Item_Type = nameof(Item_Type);
			public const string RelatedTo_Id = nameof(RelatedTo_Id);
			public const string RelatedTo_Type = nameof(RelatedTo_Type);
			public const string RelationshipType = nameof(RelationshipType);
		}
	}

	/// <summary>
	/// Column names shared by several address, phone, contact and document tables; case matters, so
	/// created_at here and Created_At elsewhere are different members.
	/// </summary>
	internal static class Schema
	{
		public const string CityId = nameof(CityId);
		public const string CompanyContactId = nameof(CompanyContactId);
		public const string CompanyContactPhoneNumberId = nameof(CompanyContactPhoneNumberId);
		public const string CompanyContactPostalAddressId = nameof(CompanyContactPostalAddressId);
		public const string ContactId = nameof(ContactId);
		public const string Country = nameof(Country);
		public const string DisplayOrder = nameof(DisplayOrder);
		public const string DocumentClassificationId = nameof(DocumentClassificationId);
		public const string DocumentTypeId = nameof(DocumentTypeId);
		public const string Id = nameof(Id);
		public const string Label = nameof(Label);
		public const string Line1 = nameof(Line1);
		public const string Line2 = nameof(Line2);
		public const string Line3 = nameof(Line3);
		public const string Line4 = nameof(Line4);
		public const string Line5 = nameof(Line5);
		public const string Name = nameof(Name);
		public const string ParentId = nameof(ParentId);
		public const string ParentType = nameof(ParentType);
		public const string PhoneExt = nameof(PhoneExt);
		public const string PhoneNumber = nameof(PhoneNumber);
		public const string ReferenceCode = nameof(ReferenceCode);
		public const string Status = nameof(Status);
		public const string TypeId = nameof(TypeId);
		public const string Version = nameof(Version);
		public const string created_at = nameof(created_at);
		public const string created_by = nameof(created_by);
		public const string updated_at = nameof(updated_at);
		public const string updated_at_datetimeoffset = nameof(updated_at_datetimeoffset);
	}

	/// <summary>
	/// Query names grouped by prefix: Query_Picklist, Query_PhoneLog and Query_Contact each come
	/// with members that extend the prefix, while Query_Null stands alone.
	/// </summary>
	internal static class Queries
	{
		public const string Query_Picklist = nameof(Query_Picklist);
		public const string Query_Picklist_Id = nameof(Query_Picklist_Id);
		public const string Query_Picklist_Picklist_Item_Category_Id = nameof(Query_Picklist_Picklist_Item_Category_Id);
		public const string Query_Picklist_Status = nameof(Query_Picklist_Status);
		public const string Query_Picklist_Subject = nameof(Query_Picklist_Subject);
		public const string Query_Null = nameof(Query_Null);
		public const string Query_PhoneLog = nameof(Query_PhoneLog);
		public const string Query_PhoneLog_CallType_Id = nameof(Query_PhoneLog_CallType_Id);
		public const string Query_PhoneLog_Contact_Id = nameof(Query_PhoneLog_Contact_Id);
		public const string Query_PhoneLog_Container_Object_Id = nameof(Query_PhoneLog_Container_Object_Id);
		public const string Query_PhoneLog_Container_Object_Type_Id = nameof(Query_PhoneLog_Container_Object_Type_Id);
		public const string Query_PhoneLog_CreatedBy_User_Id = nameof(Query_PhoneLog_CreatedBy_User_Id);
		public const string Query_PhoneLog_DateTime = nameof(Query_PhoneLog_DateTime);
		public const string Query_PhoneLog_DescriptionNote_Id = nameof(Query_PhoneLog_DescriptionNote_Id);
		public const string Query_PhoneLog_Direction = nameof(Query_PhoneLog_Direction);
		public const string Query_PhoneLog_Id = nameof(Query_PhoneLog_Id);
		public const string Query_PhoneLog_Parent_Object_Id = nameof(Query_PhoneLog_Parent_Object_Id);
		public const string Query_PhoneLog_Parent_Object_Type_Id = nameof(Query_PhoneLog_Parent_Object_Type_Id);
		public const string Query_PhoneLog_Subject = nameof(Query_PhoneLog_Subject);
		public const string Query_PhoneLog_Time = nameof(Query_PhoneLog_Time);
		public const string Query_PhoneLog_User_Id = nameof(Query_PhoneLog_User_Id);
		public const string Query_Contact = nameof(Query_Contact);
		public const string Query_Contact_Id = nameof(Query_Contact_Id);
		public const string Query_Contact_InstallPath = nameof(Query_Contact_InstallPath);
		public const string Query_Contact_ReferenceCode = nameof(Query_Contact_ReferenceCode);
		public const string Query_Contact_Subject = nameof(Query_Contact_Subject);
	}

	/// <summary>
	/// Response texts from Response_Archived to Response_Outbound, plus Default, which is a method
	/// and so cannot serve where a constant is needed.
	/// </summary>
	internal static class Strings
	{
		public const string Response_Archived = nameof(Response_Archived);
		public const string Response_Deleted = nameof(Response_Deleted);
		public const string Response_High = nameof(Response_High);
		public const string Response_Low = nameof(Response_Low);
		public const string Response_Normal = nameof(Response_Normal);
		public const string Response_Open = nameof(Response_Open);
		public const string Response_Inbound = nameof(Response_Inbound);
		public const string Response_Outbound = nameof(Response_Outbound);


		public static string Default() => nameof(Default);
	}

	/// <summary>
	/// BelriNix's own TableNames, kept apart from the MireLia class of that name by namespace; it
	/// offers a generic accessor in place of per-table constants.
	/// </summary>
	internal static class TableNames
	{
		public static string QueryAll<T>() => nameof(QueryAll);
	}

	/// <summary>
	/// City columns, kept with a Query member in the same class, like the other column classes
	/// whose names begin with two underscores.
	/// </summary>
	internal static class __CityColumns
	{
		public const string CountryCodeId = nameof(CountryCodeId);
		public const string CityId = nameof(CityId);
		public const string Query = nameof(Query);
		public const string County = nameof(County);
		public const string Name = nameof(Name);
		public const string PostalCode = nameof(PostalCode);
		public const string Region = nameof(Region);
	}

	/// <summary>
	/// Calendar-entry columns: the start is DateFrom plus TimeFrom, the length is Duration_Hours
	/// plus Duration_Mins, and there are three contact columns plus parent and container
	/// id-and-type pairs.
	/// </summary>
	internal static class __CalendarEntryColumns
	{
		public const string Description = nameof(Description);
		public const string Id = nameof(Id);
		public const string Location = nameof(Location);
		public const string Category = nameof(Category);
		public const string Contact_Dj = nameof(Contact_Dj);
		public const string Contact_Reporter = nameof(Contact_Reporter);
		public const string Contact_With = nameof(Contact_With);
		public const string Container_Id = nameof(Container_Id);
		public const string Container_Type = nameof(Container_Type);
		public const string DateFrom = nameof(DateFrom);
		public const string DescriptionNote = nameof(DescriptionNote);
		public const string Duration_Hours = nameof(Duration_Hours);
		public const string Duration_Mins = nameof(Duration_Mins);
		public const string Parent_Id = nameof(Parent_Id);
		public const string Parent_Type = nameof(Parent_Type);
		public const string Private = nameof(Private);
		public const string Query = nameof(Query);
		public const string TimeFrom = nameof(TimeFrom);
		public const string Updated_Date = nameof(Updated_Date);
		public const string Updated_Time = nameof(Updated_Time);
		public const string Status = nameof(Status);
		public const string Subject = nameof(Subject);
		public const string Type = nameof(Type);
		public const string Updated_By = nameof(Updated_By);
	}

	/// <summary>
	/// Read by Blob: Query is the text that Blob.ListAsync runs, and each other member names the
	/// column that Blob's parser reads into the property of the same name.
	/// </summary>
	internal static class __BlobColumns
	{
		public const string Query = nameof(Query);
		public const string Id = nameof(Id);
		public const string Name = nameof(Name);
		public const string DocumentSiteId = nameof(DocumentSiteId);
		public const string ContentFile = nameof(ContentFile);
		public const string Created_At = nameof(Created_At);
		public const string Created_By = nameof(Created_By);
		public const string Updated_At = nameof(Updated_At);
		public const string Updated_By = nameof(Updated_By);
	}

	/// <summary>
	/// Read by Activity in the same way: Query feeds Activity.ListAsync, and each other member maps
	/// onto the Activity property of the same name. ParentId with ParentType makes Parent, and
	/// ContainerId with ContainerType makes Container.
	/// </summary>
	internal static class __ActivityColumns
	{
		public const string Query = nameof(Query);
		public const string Id = nameof(Id);
		public const string ParentId = nameof(ParentId);
		public const string ParentType = nameof(ParentType);
		public const string ContainerId = nameof(ContainerId);
		public const string ContainerType = nameof(ContainerType);
		public const string Type = nameof(Type);
		public const string RateType = nameof(RateType);
		public const string TimeActivityCategoryId = nameof(TimeActivityCategoryId);
		public const string ExpenseActvitityCategoryId = nameof(ExpenseActvitityCategoryId);
		public const string InvoiceId = nameof(InvoiceId);
		public const string Date = nameof(Date);
		public const string Rate = nameof(Rate);
		public const string Units_Billed = nameof(Units_Billed);
		public const string Total_Billed = nameof(Total_Billed);
		public const string UserId = nameof(UserId);
		public const string Description = nameof(Description);
		public const string DescriptionNoteId = nameof(DescriptionNoteId);
	}
}

namespace UniversalMigrator.Extract.BelriNix.Legacy
{
	/// <summary>
	/// Reopens the Legacy namespace; the two blocks merge into one, so type names here share scope
	/// with those above and cannot repeat them.
	/// </summary>
	internal static class ContactPostalAddressQuery
	{
		public const string Csv = nameof(Csv);
	}

	internal static class ContactPhoneNumberQuery
	{
		public const string Csv = nameof(Csv);
	}

	partial record CalendarEntry
	{
		// Columns whose names other types in scope also bear (the location id and user types).
		private const string LocationId = nameof(LocationId);
		/// <summary>
		/// Private like LocationId, so only CalendarEntry's own code sees these two names.
		/// </summary>
		private const string User = nameof(User);
	}

	partial record PolymorphicRecord
	{
		/// <summary>
		/// The id that a party left out is given.
		/// </summary>
		protected const string NullString = nameof(NullString);
	}
}

namespace UniversalMigrator.Extract.BelriNix.Agents
{
	/// <summary>
	/// Undefined.String and Constants.Null are separate names; as constants, both fit switch cases
	/// and attribute arguments.
	/// </summary>
	internal static class Undefined
	{
		public const string String = nameof(String);
	}

	internal static class Constants
	{
		public const string Null = nameof(Null);
	}

	/// <summary>
	/// One collision category name per kind of record: phone logs, mail logs, emails, document
	/// folders, document categories, tenant blobs and their versions, and offices.
	/// </summary>
	internal static class CollisionCategory
	{
		public const string PhoneLog = nameof(PhoneLog);
		public const string MailLogM = nameof(MailLogM);
		public const string EmailM = nameof(EmailM);
		public const string DocumentFolders = nameof(DocumentFolders);
		public const string DocumentCategory = nameof(DocumentCategory);
		public const string DocumentTenantBlobs = nameof(DocumentTenantBlobs);
		public const string DocumentTenantBlobs_Version = nameof(DocumentTenantBlobs_Version);
		public const string Office = nameof(Office);
	}

	partial class Agent<TData, TOptions>
	{
		/// <summary>
		/// Protected, so every agent deriving from Agent&lt;TData, TOptions&gt; sees these ids.
		/// Four name calendar participants, three contact roles and a user; two name related items,
		/// the container and the parent.
		/// </summary>
		protected const string PID_CalendarEntryParticipatingEntityPacket_Participant_Contact_Participant = nameof(PID_CalendarEntryParticipatingEntityPacket_Participant_Contact_Participant);
		protected const string PID_CalendarEntryParticipatingEntityPacket_Participant_Contact_Reporter = nameof(PID_CalendarEntryParticipatingEntityPacket_Participant_Contact_Reporter);
		protected const string PID_CalendarEntryParticipatingEntityPacket_Participant_Contact_Responsible = nameof(PID_CalendarEntryParticipatingEntityPacket_Participant_Contact_Responsible);
		protected const string PID_CalendarEntryParticipatingEntityPacket_Participant_User = nameof(PID_CalendarEntryParticipatingEntityPacket_Participant_User);
		protected const string PID_CalendarEntryRelatedEntityPacket_RelatedTo_Container = nameof(PID_CalendarEntryRelatedEntityPacket_RelatedTo_Container);
		protected const string PID_CalendarEntryRelatedEntityPacket_RelatedTo_Parent = nameof(PID_CalendarEntryRelatedEntityPacket_RelatedTo_Parent);
	}
}
