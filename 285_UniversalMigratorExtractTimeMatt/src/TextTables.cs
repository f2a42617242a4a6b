// The text of this table is not in this repository.
// The texts of these tables (column, table and field names, query texts, messages) are not in this
// repository; each member gives its own name.

namespace UniversalMigrator
{
	/// <summary>
	/// Statics sits in the root UniversalMigrator namespace, so code in any namespace beneath it
	/// can name Statics without a using directive, because name lookup walks outward through the
	/// enclosing namespaces.
	/// </summary>
	internal static class Statics
	{
		/// <summary>
		/// This value is set with a literal rather than nameof, so renaming Empty leaves its value
		/// unchanged, unlike the members set with nameof.
		/// </summary>
		public const string Empty = "";

		/// <summary>
		/// nameof fixes each column constant to its identifier's spelling at compile time, so
		/// renaming a constant also changes the string it holds.
		/// </summary>
		public static class DatabaseColumns
		{
			public const string PostalDetailsCcode = nameof(PostalDetailsCcode);
			public const string PostalDetailsContactId = nameof(PostalDetailsContactId);
			public const string PostalDetailsCreatedBy = nameof(PostalDetailsCreatedBy);
			public const string PostalDetailsCreationDate = nameof(PostalDetailsCreationDate);
			public const string PostalDetailsDate = nameof(PostalDetailsDate);
			public const string PostalDetailsDirection = nameof(PostalDetailsDirection);
			public const string PostalDetailsId = nameof(PostalDetailsId);
			public const string PostalDetailsMatterId = nameof(PostalDetailsMatterId);
			public const string PostalDetailsMemo = nameof(PostalDetailsMemo);
			public const string PostalDetailsModDate = nameof(PostalDetailsModDate);
			public const string PostalDetailsModifiedBy = nameof(PostalDetailsModifiedBy);
			public const string PostalDetailsRecdDate = nameof(PostalDetailsRecdDate);
			public const string PostalDetailsRecipient = nameof(PostalDetailsRecipient);
			public const string PostalDetailsRecipientAddress1 = nameof(PostalDetailsRecipientAddress1);
			public const string PostalDetailsRecipientAddress2 = nameof(PostalDetailsRecipientAddress2);
			public const string PostalDetailsRecipientAffiliation = nameof(PostalDetailsRecipientAffiliation);
			public const string PostalDetailsRecipientCity = nameof(PostalDetailsRecipientCity);
			public const string PostalDetailsRecipientPhone1 = nameof(PostalDetailsRecipientPhone1);
			public const string PostalDetailsRecipientPhone2 = nameof(PostalDetailsRecipientPhone2);
			public const string PostalDetailsRecipientPostcode = nameof(PostalDetailsRecipientPostcode);
			public const string PostalDetailsRecipientState = nameof(PostalDetailsRecipientState);
			public const string PostalDetailsSender = nameof(PostalDetailsSender);
			public const string PostalDetailsSenderAddress1 = nameof(PostalDetailsSenderAddress1);
			public const string PostalDetailsSenderAddress2 = nameof(PostalDetailsSenderAddress2);
			public const string PostalDetailsSenderAffiliation = nameof(PostalDetailsSenderAffiliation);
			public const string PostalDetailsSenderCity = nameof(PostalDetailsSenderCity);
			public const string PostalDetailsSenderPhone1 = nameof(PostalDetailsSenderPhone1);
			public const string PostalDetailsSenderPhone2 = nameof(PostalDetailsSenderPhone2);
			public const string PostalDetailsSenderPostcode = nameof(PostalDetailsSenderPostcode);
			public const string PostalDetailsSenderState = nameof(PostalDetailsSenderState);
			public const string PostalDetailsSentDate = nameof(PostalDetailsSentDate);
			public const string PostalDetailsSubject = nameof(PostalDetailsSubject);
			public const string PostalDetailsTime = nameof(PostalDetailsTime);
			public const string PreferenceId = nameof(PreferenceId);
			public const string PreferenceItem = nameof(PreferenceItem);
			public const string PreferenceUsername = nameof(PreferenceUsername);
			public const string PreferenceValue = nameof(PreferenceValue);
		}

		public static class DatabaseValues
		{
			public const string PostalDirectionSent = nameof(PostalDirectionSent);
		}

		/// <summary>
		/// The query texts come in Start and End pairs. As const strings, a pair can be joined with
		/// +, for example ListPreferencesSqlStart + ListPreferencesSqlEnd, and the compiler folds
		/// the result into one constant string.
		/// </summary>
		public static class DatabaseQueries
		{
			public const string ListPostalCommunicationsSqlEnd = nameof(ListPostalCommunicationsSqlEnd);
			public const string ListPostalCommunicationsSqlStart = nameof(ListPostalCommunicationsSqlStart);
			public const string ListPreferencesSqlEnd = nameof(ListPreferencesSqlEnd);
			public const string ListPreferencesSqlStart = nameof(ListPreferencesSqlStart);
		}
	}
}

namespace UniversalMigrator.Extract.TimeMatters
{
	/// <summary>
	/// The readable names of the agents.
	/// </summary>
	internal static class Strings
	{
		/// <summary>
		/// Each display name equals its identifier, with the Friendly suffix included, so the text
		/// shown for activities is exactly ActivityFriendly.
		/// </summary>
		public const string ActivityFriendly = nameof(ActivityFriendly);
		public const string CalendarEntryFriendly = nameof(CalendarEntryFriendly);
		public const string ContactCustomFieldDefinitionFriendly = nameof(ContactCustomFieldDefinitionFriendly);
		public const string ContactCustomFieldValueFriendly = nameof(ContactCustomFieldValueFriendly);
		public const string ContactFriendly = nameof(ContactFriendly);
		public const string DocumentCategoryFriendly = nameof(DocumentCategoryFriendly);
		public const string DocumentFileFriendly = nameof(DocumentFileFriendly);
		public const string EmailCommunicationDocumentFriendly = nameof(EmailCommunicationDocumentFriendly);
		public const string EmailCommunicationFriendly = nameof(EmailCommunicationFriendly);
		public const string InvoiceFriendly = nameof(InvoiceFriendly);
		public const string MatterCustomFieldDefinitionFriendly = nameof(MatterCustomFieldDefinitionFriendly);
		public const string MatterCustomFieldValueFriendly = nameof(MatterCustomFieldValueFriendly);
		public const string MatterFriendly = nameof(MatterFriendly);
		public const string MatterParticipatingContactFriendly = nameof(MatterParticipatingContactFriendly);
		public const string NoteFriendly = nameof(NoteFriendly);
		public const string PracticeAreaFriendly = nameof(PracticeAreaFriendly);
		public const string TaskEntryFriendly = nameof(TaskEntryFriendly);
		public const string UserFriendly = nameof(UserFriendly);
	}
}

namespace Framework
{
	/// <summary>
	/// Code declared in UniversalMigrator.Extract.TimeMatters that writes a bare Strings binds to
	/// that namespace's own agent-name class, because a type in the current namespace wins over one
	/// brought in by a using directive. Strings.NA fails to compile there, so that code must write
	/// Framework.Strings.NA.
	/// </summary>
	internal static class Strings
	{
		public const string NA = nameof(NA);
	}
}

namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
	internal static class TimeMattersLegacyStringLengths
	{
		public const string PhoneConversationSubjectLength = nameof(PhoneConversationSubjectLength);
		public const string NoteSubjectLength = nameof(NoteSubjectLength);
		public const string StaffInitialsLength = nameof(StaffInitialsLength);
		public const string StaffTeamsUserLength = nameof(StaffTeamsUserLength);
	}

	internal static class Fields
	{
		public const string Autonum = nameof(Autonum);
		public const string ClientId = nameof(ClientId);
		public const string CreatedAtLocal = nameof(CreatedAtLocal);
		public const string Description = nameof(Description);
		public const string Entry = nameof(Entry);
		public const string Id = nameof(Id);
		public const string Number = nameof(Number);
		public const string RelatedCreatedAt = nameof(RelatedCreatedAt);
		public const string RelatedNumber = nameof(RelatedNumber);
		public const string RelatedUpdatedAt = nameof(RelatedUpdatedAt);
		public const string Subject = nameof(Subject);
		public const string To = nameof(To);
		public const string UpdatedAt = nameof(UpdatedAt);
		public const string UpdatedAtLocal = nameof(UpdatedAtLocal);
	}

	internal static class Language
	{
		/// <summary>
		/// nameof keeps every letter and underscore of the identifier, so c_activity_entry__pkey
		/// holds exactly that text, lower case and doubled underscore included. An ordinal
		/// comparison with a differently cased name does not match.
		/// </summary>
		public const string A_GENERIC_ENTRYID = nameof(A_GENERIC_ENTRYID);
		public const string B_DATETIME_VALUE = nameof(B_DATETIME_VALUE);
		public const string StaffEmailSchema = nameof(StaffEmailSchema);
		public const string c_activity_entry__activity_date = nameof(c_activity_entry__activity_date);
		public const string c_activity_entry__addressused = nameof(c_activity_entry__addressused);
		public const string c_activity_entry__altphone = nameof(c_activity_entry__altphone);
		public const string c_activity_entry__assign = nameof(c_activity_entry__assign);
		public const string c_activity_entry__attachfilename = nameof(c_activity_entry__attachfilename);
		public const string c_activity_entry__client_pkey = nameof(c_activity_entry__client_pkey);
		public const string c_activity_entry__createdate = nameof(c_activity_entry__createdate);
		public const string c_activity_entry__createdbyid = nameof(c_activity_entry__createdbyid);
		public const string c_activity_entry__createtime = nameof(c_activity_entry__createtime);
		public const string c_activity_entry__domestic_phone_num = nameof(c_activity_entry__domestic_phone_num);
		public const string c_activity_entry__entrytype = nameof(c_activity_entry__entrytype);
		public const string c_activity_entry__eventname = nameof(c_activity_entry__eventname);
		public const string c_activity_entry__hold_until_date = nameof(c_activity_entry__hold_until_date);
		public const string c_activity_entry__hold_until_date_exists = nameof(c_activity_entry__hold_until_date_exists);
		public const string c_activity_entry__location = nameof(c_activity_entry__location);
		public const string c_activity_entry__matter_pkey = nameof(c_activity_entry__matter_pkey);
		public const string c_activity_entry__memo = nameof(c_activity_entry__memo);
		public const string c_activity_entry__o_drblip_phonenum = nameof(c_activity_entry__o_drblip_phonenum);
		public const string c_activity_entry__pkey = nameof(c_activity_entry__pkey);
		public const string c_activity_entry__repeatdate = nameof(c_activity_entry__repeatdate);
		public const string c_activity_entry__updatedate = nameof(c_activity_entry__updatedate);
		public const string c_activity_entry__updatetime = nameof(c_activity_entry__updatetime);
		public const string c_ccode_header_ccode_ccode = nameof(c_ccode_header_ccode_ccode);
		public const string f_attachments = nameof(f_attachments);
		public const string m_t_email_email = nameof(m_t_email_email);
		public const string o_archived = nameof(o_archived);
		public const string o_completed = nameof(o_completed);
		public const string o_completeddate = nameof(o_completeddate);
		public const string o_name01 = nameof(o_name01);
		public const string o_phone = nameof(o_phone);
		public const string staff__createdate = nameof(staff__createdate);
		public const string staff__createtime = nameof(staff__createtime);
		public const string staff__initials = nameof(staff__initials);
		public const string staff__nfirst = nameof(staff__nfirst);
		public const string staff__nlast = nameof(staff__nlast);
		public const string staff__nmiddle = nameof(staff__nmiddle);
		public const string staff__pkey = nameof(staff__pkey);
		public const string staff__updatedate = nameof(staff__updatedate);
		public const string staff__updatetime = nameof(staff__updatetime);
		public const string staff__username = nameof(staff__username);
		public const string t_email_email = nameof(t_email_email);

		public static class ContactSchemas
		{
			public const string AddressTable = nameof(AddressTable);
			public const string PhoneTable = nameof(PhoneTable);
		}

		public static class TaskEntrySchemas
		{
			public const string ActivityCompanionPkey = nameof(ActivityCompanionPkey);
			public const string ActivityCompanionTable = nameof(ActivityCompanionTable);
			public const string AddressPkey = nameof(AddressPkey);
			public const string CodeSchema = nameof(CodeSchema);
			public const string GenericTable = nameof(GenericTable);
			public const string PhonePkey = nameof(PhonePkey);
			public const string RecurrencePkey = nameof(RecurrencePkey);
			public const string RecurrenceTable = nameof(RecurrenceTable);
			public const string WhereCodeSchemaLink = nameof(WhereCodeSchemaLink);
		}
	}

	internal static class EntrySchemas
	{
	}

	/// <summary>
	/// EmailCommunicationId, EmailCommunicationAttachmentId and EmailCommunicationAttachmentLinkId
	/// each declare their own TableName. A reference must therefore name its class, as
	/// EmailCommunicationId.TableName, to say which one it means.
	/// </summary>
	internal static class EmailCommunicationId
	{
		public const string BlindCheckCopyAddressName = nameof(BlindCheckCopyAddressName);
		public const string BodyName = nameof(BodyName);
		public const string ChangeDateName = nameof(ChangeDateName);
		public const string ChangeTimeName = nameof(ChangeTimeName);
		public const string CheckCopyAddressName = nameof(CheckCopyAddressName);
		public const string ContactIdName = nameof(ContactIdName);
		public const string CreateDateName = nameof(CreateDateName);
		public const string CreateTimeName = nameof(CreateTimeName);
		public const string DateName = nameof(DateName);
		public const string ExtraInformationName = nameof(ExtraInformationName);
		public const string FromAddressName = nameof(FromAddressName);
		public const string MatterIdName = nameof(MatterIdName);
		public const string PrimaryKeyName = nameof(PrimaryKeyName);
		public const string PrimaryStaffInitials = nameof(PrimaryStaffInitials);
		public const string SubjectName = nameof(SubjectName);
		public const string TableName = nameof(TableName);
		public const string TimeName = nameof(TimeName);
		public const string ToAddressName = nameof(ToAddressName);
	}

	internal static class Sqls
	{
		public const string INVOICE_SELECT_001 = nameof(INVOICE_SELECT_001);
		public const string INVOICE_SELECT_002 = nameof(INVOICE_SELECT_002);
		public const string MATTERSTAGE_SELECT_001 = nameof(MATTERSTAGE_SELECT_001);
		public const string MATTERSTAGE_SELECT_002 = nameof(MATTERSTAGE_SELECT_002);
		public const string MATTER_SELECT_001 = nameof(MATTER_SELECT_001);
		public const string MATTER_SELECT_002 = nameof(MATTER_SELECT_002);
		public const string MATTER_SELECT_003 = nameof(MATTER_SELECT_003);
		public const string MATTER_SELECT_004 = nameof(MATTER_SELECT_004);
	}

	internal static class EmailCommunicationAttachmentId
	{
		public const string NameName = nameof(NameName);
		public const string TableName = nameof(TableName);
	}

	internal static class EmailCommunicationAttachmentLinkId
	{
		public const string AttachmentIdName = nameof(AttachmentIdName);
		public const string CommunicationIdName = nameof(CommunicationIdName);
		public const string TableName = nameof(TableName);
	}

	internal static class RelatedEntityCodeCategory
	{
		public const string Child = nameof(Child);
	}

	/// <summary>
	/// Code declared in the Legacy namespace that writes Constants binds to this class, because the
	/// namespace's own type wins over a same-named type brought in by a using directive.
	/// </summary>
	internal static class Constants
	{
		public const string Category__Uncategorized = nameof(Category__Uncategorized);
	}

	/// <summary>
	/// Column names of the activity category and billing configuration tables.
	/// </summary>
	internal static class C
	{
		/// <summary>
		/// These are methods, so each name is read with a call, as C.Id(), and cannot appear in a
		/// const, a case label or an attribute argument. C.Id() and Fields.Id give equal text.
		/// </summary>
		public static string BillingType() => nameof(BillingType);
		public static string CreatedDate() => nameof(CreatedDate);
		public static string CreatedTime() => nameof(CreatedTime);
		public static string Creator() => nameof(Creator);
		public static string Description() => nameof(Description);
		public static string Flags() => nameof(Flags);
		public static string Id() => nameof(Id);
		public static string ModifiedDate() => nameof(ModifiedDate);
		public static string ModifiedTime() => nameof(ModifiedTime);
		public static string OriginatingUsers() => nameof(OriginatingUsers);
		public static string OtherUsers() => nameof(OtherUsers);
		public static string ParentId() => nameof(ParentId);
		public static string Rate() => nameof(Rate);
		public static string ReferenceCode() => nameof(ReferenceCode);
		public static string ResponsibleUsers() => nameof(ResponsibleUsers);
		public static string Subject() => nameof(Subject);
		public static string Type() => nameof(Type);
		public static string Units() => nameof(Units);
	}
}

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields
{
	/// <summary>
	/// The column name prefix of the custom field storage table.
	/// </summary>
	internal static class Resources
	{
		/// <summary>
		/// The column name prefix of the contact custom field tabs.
		/// </summary>
		public const string Legacy_CustomFields_ContactEntitySchema_Tab01 = nameof(Legacy_CustomFields_ContactEntitySchema_Tab01);
	}

	internal static class Storage
	{
		public const string Prefix = nameof(Prefix);
	}

	/// <summary>
	/// The joining texts of the schema records' ToString, as the records beside them write them.
	/// </summary>
	internal static class Words
	{
		/// <summary>
		/// The header end follows the type name and comes before the first member. For example, Rec
		/// + ObjectToStringHeaderEnd + A = 1 + ObjectToStringMemberSeparator + B = 2 gives Rec { A
		/// = 1, B = 2. Neither constant supplies the closing brace.
		/// </summary>
		public const string ObjectToStringHeaderEnd = " { ";
		/// <summary>
		/// This literal keeps its trailing space, so joined members read A = 1, B = 2, with one
		/// space after each comma.
		/// </summary>
		public const string ObjectToStringMemberSeparator = ", ";
	}
}
