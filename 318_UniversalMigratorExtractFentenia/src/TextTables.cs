// The text of these tables is not in this repository: the column, table and field names, the query
// texts and the lexicon keys of the Fentenia reader. Each member gives its own name.
namespace UniversalMigrator.Extract.Fentenia
{
	/// <summary>
	/// Because nameof yields the simple identifier, renaming a member changes the string it
	/// carries. Members with the same name in different nested classes hold equal strings; for
	/// example, every TableName below holds "TableName".
	/// </summary>
	internal static class LegacyLexicon
	{
		/// <summary>
		/// Callers reach these as LegacyLexicon.Application.X. Being const, their text is compiled
		/// into each place that uses them, so code that refers to them must be rebuilt to pick up a
		/// change.
		/// </summary>
		internal static class Application
		{
			public const string IsSeparator24 = nameof(IsSeparator24);
			public const string IsSeparator33 = nameof(IsSeparator33);
			public const string PostalAddress4 = nameof(PostalAddress4);
			public const string PostalAddress5 = nameof(PostalAddress5);
			public const string PostalAddress6 = nameof(PostalAddress6);
			public const string PostalAddress7 = nameof(PostalAddress7);
			public const string PostalAddress8 = nameof(PostalAddress8);
			public const string PostalAddressCellAddressScreening = nameof(PostalAddressCellAddressScreening);
			public const string PostalAddressFileNumberScreening = nameof(PostalAddressFileNumberScreening);
			public const string PostalAddressLabelLexiconName = nameof(PostalAddressLabelLexiconName);
			public const string PostalAddressName = nameof(PostalAddressName);
			public const string PostalAddressPrimary = nameof(PostalAddressPrimary);
			public const string PracticeAreaLexiconName = nameof(PracticeAreaLexiconName);
			public const string PracticeAreaName = nameof(PracticeAreaName);
			public const string SubjectIsCustomFormatting = nameof(SubjectIsCustomFormatting);
			public const string TableName = nameof(TableName);
			public const string TimeZoneEntryLexiconName = nameof(TimeZoneEntryLexiconName);
			public const string TimeZoneEntryName = nameof(TimeZoneEntryName);
			public const string TimeZoneEntry_Case_End_Duration3 = nameof(TimeZoneEntry_Case_End_Duration3);
		}
		internal static class ApplicationData
		{
			public const string StringBuilderPrintMembers = nameof(StringBuilderPrintMembers);
		}
		/// <summary>
		/// Unlike the constants around them, these are methods, so each call returns its own name
		/// at run time. Their results are not constants, so they cannot serve as attribute
		/// arguments or switch case labels.
		/// </summary>
		internal static class Configuration
		{
			public static string GetUserQuery() => nameof(GetUserQuery);
			public static string GetUtbmsActivityLexiconQuery() => nameof(GetUtbmsActivityLexiconQuery);
			public static string GetUtbmsActivityQuery() => nameof(GetUtbmsActivityQuery);
			public static string GetWebAddressLabelLexiconQuery() => nameof(GetWebAddressLabelLexiconQuery);
			public static string GetWebAddressQuery() => nameof(GetWebAddressQuery);
		}
		/// <summary>
		/// These three sit directly on LegacyLexicon, between the nested classes, and are reached
		/// without a group name, as in LegacyLexicon.FallbackValue.
		/// </summary>
		public const string FallbackValue = nameof(FallbackValue);
		public const string Install_Name = nameof(Install_Name);
		public const string Is_Custom_Page = nameof(Is_Custom_Page);
		/// <summary>
		/// LABEL and POSITION here carry the same text as the LABEL and POSITION of the phone label
		/// and phone type classes further down. Code that compares only the strings cannot tell
		/// them apart.
		/// </summary>
		internal static class Labels
		{
			public const string AUTHOR_ID = nameof(AUTHOR_ID);
			public const string CONTENT_DATE = nameof(CONTENT_DATE);
			public const string CONTENT_FILE = nameof(CONTENT_FILE);
			public const string CONTENT_FOLDER = nameof(CONTENT_FOLDER);
			public const string CREATED_AT_UTC = nameof(CREATED_AT_UTC);
			public const string CUSTOMOBJECTDEFINITION_ID = nameof(CUSTOMOBJECTDEFINITION_ID);
			public const string DOCUMENTGROUP_ID = nameof(DOCUMENTGROUP_ID);
			public const string DOCUMENT_ID = nameof(DOCUMENT_ID);
			public const string FILE_NAME = nameof(FILE_NAME);
			public const string FILE_TITLE = nameof(FILE_TITLE);
			public const string FIRM_ID = nameof(FIRM_ID);
			public const string FOLDER_ABSOLUTE_PATH = nameof(FOLDER_ABSOLUTE_PATH);
			public const string ID = nameof(ID);
			public const string IS_SEPARATOR = nameof(IS_SEPARATOR);
			public const string KIND = nameof(KIND);
			public const string LABEL = nameof(LABEL);
			public const string PARENT_ID = nameof(PARENT_ID);
			public const string PARENT_TABLEID = nameof(PARENT_TABLEID);
			public const string POSITION = nameof(POSITION);
			public const string RELOBJ_LEXICON_ID = nameof(RELOBJ_LEXICON_ID);
			public const string UPDATED_AT_UTC = nameof(UPDATED_AT_UTC);
		}
		/// <summary>
		/// LexiconAssociations, LexiconAssociationsLexicon, Lexicons and LexiconsLexicon are four
		/// separate classes, so each of their few names is reached only through the class that
		/// declares it.
		/// </summary>
		internal static class LexiconAssociations
		{
			public const string LexiconId = nameof(LexiconId);
		}
		internal static class LexiconAssociationsLexicon
		{
			public const string ForCustomFieldPickItemSql = nameof(ForCustomFieldPickItemSql);
			public const string ForItemId = nameof(ForItemId);
		}
		internal static class Lexicons
		{
			/// <summary>
			/// Lexicons.Id holds "Id", the same text as CommonNames.Id further down.
			/// </summary>
			public const string Id = nameof(Id);
		}
		internal static class LexiconsLexicon
		{
			public const string Subject = nameof(Subject);
		}
		/// <summary>
		/// The QUERY_ names hold nothing but their own identifiers; for example, QUERY_DOCUMENTLIST
		/// has the value "QUERY_DOCUMENTLIST".
		/// </summary>
		public const string QUERY_CUSTOMOBJECTINSTANCELIST = nameof(QUERY_CUSTOMOBJECTINSTANCELIST);
		public const string QUERY_DOCUMENTGROUPASSIGNMENTLIST = nameof(QUERY_DOCUMENTGROUPASSIGNMENTLIST);
		public const string QUERY_DOCUMENTGROUPLEXICONLIST = nameof(QUERY_DOCUMENTGROUPLEXICONLIST);
		public const string QUERY_DOCUMENTGROUPLIST = nameof(QUERY_DOCUMENTGROUPLIST);
		public const string QUERY_DOCUMENTLIST = nameof(QUERY_DOCUMENTLIST);
		internal static class TODO_NotePrimaryKeyValue
		{
			/// <summary>
			/// nameof(Text) inside the declaration of Text is allowed in C# because nameof reads
			/// only the name. The Text in the class below holds the same string.
			/// </summary>
			public const string Text = nameof(Text);
		}
		internal static class TODO_PrimaryContactFullName
		{
			public const string Text = nameof(Text);
		}
		/// <summary>
		/// A leading underscore stays in the value, so _Type gives "_Type", not "Type".
		/// </summary>
		public const string _Custom_Field_Id = nameof(_Custom_Field_Id);
		public const string _DefaultValue = nameof(_DefaultValue);
		public const string _Dimension_ID = nameof(_Dimension_ID);
		public const string _Is_Label = nameof(_Is_Label);
		public const string _Owner_Collection_Id = nameof(_Owner_Collection_Id);
		public const string _ParentID = nameof(_ParentID);
		public const string _Parent_Table_ID = nameof(_Parent_Table_ID);
		public const string _RenderedTitle = nameof(_RenderedTitle);
		public const string _Type = nameof(_Type);
		/// <summary>
		/// The double-underscore prefix is part of the class name and of every path through it, as
		/// in LegacyLexicon.__ListModelBatchRequestContext.PracticeArea3.
		/// </summary>
		internal static class __ListModelBatchRequestContext
		{
			public const string InlineableSelectClone0 = nameof(InlineableSelectClone0);
			public const string PostalAddress2 = nameof(PostalAddress2);
			public const string PostalAddress3 = nameof(PostalAddress3);
			public const string PostalAddress9 = nameof(PostalAddress9);
			public const string PostalAddressLabelLexicon4 = nameof(PostalAddressLabelLexicon4);
			public const string PracticeArea3 = nameof(PracticeArea3);
			public const string PracticeArea4 = nameof(PracticeArea4);
			public const string PracticeArea5 = nameof(PracticeArea5);
			public const string PracticeAreaLexicon3 = nameof(PracticeAreaLexicon3);
			public const string PracticeAreaLexicon4 = nameof(PracticeAreaLexicon4);
			public const string Subject41 = nameof(Subject41);
			public const string TimeZoneEntryLexicon3 = nameof(TimeZoneEntryLexicon3);
			public const string TimeZoneEntryLexicon4 = nameof(TimeZoneEntryLexicon4);
			public const string TimeZoneEntry_Case = nameof(TimeZoneEntry_Case);
		}
		/// <summary>
		/// __PrintMembersData, __PrintMembersSpan0 and __PrintMembersSpan1 are distinct classes. A
		/// name such as StringBuilder164 is reachable only through __PrintMembersSpan1, which
		/// declares it.
		/// </summary>
		internal static class __PrintMembersData
		{
			public const string Span3 = nameof(Span3);
		}
		internal static class __PrintMembersSpan0
		{
			public const string StringBuilder135 = nameof(StringBuilder135);
			public const string StringBuilder137 = nameof(StringBuilder137);
			public const string StringBuilder142 = nameof(StringBuilder142);
			public const string StringBuilder3 = nameof(StringBuilder3);
			public const string StringBuilder634 = nameof(StringBuilder634);
		}
		internal static class __PrintMembersSpan1
		{
			public const string StringBuilder164 = nameof(StringBuilder164);
		}
		/// <summary>
		/// __QueryDataContext.PracticeArea holds "PracticeArea". It differs from the PracticeArea3
		/// to PracticeArea5 names of __ListModelBatchRequestContext only by the trailing number.
		/// </summary>
		internal static class __QueryDataContext
		{
			public const string PracticeArea = nameof(PracticeArea);
		}
		/// <summary>
		/// The lower-case a prefix is part of each identifier and so of each value;
		/// aCATEGORY_DISPLAY gives "aCATEGORY_DISPLAY".
		/// </summary>
		public const string aCATEGORY_DATE_ENTERED = nameof(aCATEGORY_DATE_ENTERED);
		public const string aCATEGORY_DATE_UPDATED = nameof(aCATEGORY_DATE_UPDATED);
		public const string aCATEGORY_DISPLAY = nameof(aCATEGORY_DISPLAY);
		public const string aCATEGORY_ISBILLABLE_YESNO = nameof(aCATEGORY_ISBILLABLE_YESNO);
		public const string aCATEGORY_ISSEPERATOR_YESNO = nameof(aCATEGORY_ISSEPERATOR_YESNO);
		public const string aCATEGORY_OPTIONS = nameof(aCATEGORY_OPTIONS);
		public const string aCATEGORY_SELECT = nameof(aCATEGORY_SELECT);
		public const string aCATEGORY_SELECT_CTE = nameof(aCATEGORY_SELECT_CTE);
		/// <summary>
		/// The aEXPENSES_ names sit flat on LegacyLexicon rather than in a nested class. They share
		/// one scope with the aCATEGORY_, aTIMEENTRY_ and other top-level names, and C# requires
		/// each to be unique across all of them.
		/// </summary>
		public const string aEXPENSES_AMOUNT = nameof(aEXPENSES_AMOUNT);
		public const string aEXPENSES_DATE = nameof(aEXPENSES_DATE);
		public const string aEXPENSES_DATE_ENTERED = nameof(aEXPENSES_DATE_ENTERED);
		public const string aEXPENSES_DATE_UPDATED = nameof(aEXPENSES_DATE_UPDATED);
		public const string aEXPENSES_DESCRIPTION = nameof(aEXPENSES_DESCRIPTION);
		public const string aEXPENSES_FILE_ID = nameof(aEXPENSES_FILE_ID);
		public const string aEXPENSES_ID = nameof(aEXPENSES_ID);
		public const string aEXPENSES_INVOICE_ID = nameof(aEXPENSES_INVOICE_ID);
		public const string aEXPENSES_PEOPLE_ID = nameof(aEXPENSES_PEOPLE_ID);
		public const string aEXPENSES_PEOPLE_ID_ORIG = nameof(aEXPENSES_PEOPLE_ID_ORIG);
		public const string aEXPENSES_QUANTITY = nameof(aEXPENSES_QUANTITY);
		public const string aEXPENSES_REVERSING_STATUS_ID = nameof(aEXPENSES_REVERSING_STATUS_ID);
		public const string aEXPENSES_REVERSING_TARGET_ID = nameof(aEXPENSES_REVERSING_TARGET_ID);
		public const string aEXPENSES_SELECT = nameof(aEXPENSES_SELECT);
		public const string aEXPENSES_SELECT_CTE = nameof(aEXPENSES_SELECT_CTE);
		public const string aEXPENSES_UNIT_AMOUNT = nameof(aEXPENSES_UNIT_AMOUNT);
		public const string aEXPENSES_UTBMS_CODES_ID = nameof(aEXPENSES_UTBMS_CODES_ID);
		public const string aPRIMARYKEYFIELD_ID = nameof(aPRIMARYKEYFIELD_ID);
		/// <summary>
		/// Many aTIMEENTRY_ names have an aEXPENSES_ counterpart with the same suffix, such as
		/// _INVOICE_ID, _PEOPLE_ID_ORIG, _REVERSING_TARGET_ID and _SELECT_CTE. The differing prefix
		/// keeps every value distinct.
		/// </summary>
		public const string aTIMEENTRY_AMOUNT = nameof(aTIMEENTRY_AMOUNT);
		public const string aTIMEENTRY_DATE_ENTERED = nameof(aTIMEENTRY_DATE_ENTERED);
		public const string aTIMEENTRY_DATE_UPDATED = nameof(aTIMEENTRY_DATE_UPDATED);
		public const string aTIMEENTRY_DESCRIPTION = nameof(aTIMEENTRY_DESCRIPTION);
		public const string aTIMEENTRY_DURATION = nameof(aTIMEENTRY_DURATION);
		public const string aTIMEENTRY_ID = nameof(aTIMEENTRY_ID);
		public const string aTIMEENTRY_INVOICE_ID = nameof(aTIMEENTRY_INVOICE_ID);
		public const string aTIMEENTRY_PEOPLE_ID = nameof(aTIMEENTRY_PEOPLE_ID);
		public const string aTIMEENTRY_PEOPLE_ID_ORIG = nameof(aTIMEENTRY_PEOPLE_ID_ORIG);
		public const string aTIMEENTRY_RATE = nameof(aTIMEENTRY_RATE);
		public const string aTIMEENTRY_REVERSING_STATUS_ID = nameof(aTIMEENTRY_REVERSING_STATUS_ID);
		public const string aTIMEENTRY_REVERSING_TARGET_ID = nameof(aTIMEENTRY_REVERSING_TARGET_ID);
		public const string aTIMEENTRY_SELECT = nameof(aTIMEENTRY_SELECT);
		public const string aTIMEENTRY_SELECT_CTE = nameof(aTIMEENTRY_SELECT_CTE);
		public const string aTIMEENTRY_UTBMS_ACTIVITY_CODE_ID = nameof(aTIMEENTRY_UTBMS_ACTIVITY_CODE_ID);
		public const string aTIMEENTRY_UTBMS_CODES_ID = nameof(aTIMEENTRY_UTBMS_CODES_ID);
		public const string aTIMEENTRY_UTBMS_TASK_CODE_ID = nameof(aTIMEENTRY_UTBMS_TASK_CODE_ID);
		public const string aTRANSLATION_LEXICON_KEY_ID = nameof(aTRANSLATION_LEXICON_KEY_ID);
		public const string aTRANSLATION_LEXICON_LINK_ID = nameof(aTRANSLATION_LEXICON_LINK_ID);
		/// <summary>
		/// hd_cntct_note_rec, hd_doc_note_rec and hd_mttr_note_rec each declare ADD_DATE,
		/// CHANGE_DATE, NOTES_REC_ID and ROW_ID, with equal strings in all three. Only
		/// CONTACT_REC_ID, DOC_REC_ID and MATTER_REC_ID set them apart.
		/// </summary>
		internal static class hd_cntct_note_rec
		{
			public const string ADD_DATE = nameof(ADD_DATE);
			public const string CHANGE_DATE = nameof(CHANGE_DATE);
			public const string CONTACT_REC_ID = nameof(CONTACT_REC_ID);
			public const string NOTES_REC_ID = nameof(NOTES_REC_ID);
			public const string ROW_ID = nameof(ROW_ID);
		}
		/// <summary>
		/// ROW_ID and CONTACT_REC_ID here hold the same strings as the members of those names in
		/// the note classes. In code, the class path tells them apart, not the value.
		/// </summary>
		internal static class hd_contacts_extra_phone_rec
		{
			public const string AREA_CODE = nameof(AREA_CODE);
			public const string CONTACT_REC_ID = nameof(CONTACT_REC_ID);
			public const string COUNTRY_CODE = nameof(COUNTRY_CODE);
			public const string EXTENSION_3 = nameof(EXTENSION_3);
			public const string IS_PRIMARY = nameof(IS_PRIMARY);
			public const string PHONE = nameof(PHONE);
			public const string PHONE_LABEL = nameof(PHONE_LABEL);
			public const string PHONE_TYPE = nameof(PHONE_TYPE);
			public const string ROW_ID = nameof(ROW_ID);
		}
		/// <summary>
		/// The phone label and phone type classes differ only in PHONE_LABEL versus PHONE_TYPE.
		/// Their LABEL, LEXICON_REC_ID, POSITION and ROW_ID hold identical strings.
		/// </summary>
		internal static class hd_contacts_extra_phonelabels
		{
			public const string LABEL = nameof(LABEL);
			public const string LEXICON_REC_ID = nameof(LEXICON_REC_ID);
			public const string PHONE_LABEL = nameof(PHONE_LABEL);
			public const string POSITION = nameof(POSITION);
			public const string ROW_ID = nameof(ROW_ID);
		}
		internal static class hd_contacts_extra_phonetypes
		{
			public const string LABEL = nameof(LABEL);
			public const string LEXICON_REC_ID = nameof(LEXICON_REC_ID);
			public const string PHONE_TYPE = nameof(PHONE_TYPE);
			public const string POSITION = nameof(POSITION);
			public const string ROW_ID = nameof(ROW_ID);
		}
		internal static class hd_doc_note_rec
		{
			public const string ADD_DATE = nameof(ADD_DATE);
			public const string CHANGE_DATE = nameof(CHANGE_DATE);
			public const string DOC_REC_ID = nameof(DOC_REC_ID);
			public const string NOTES_REC_ID = nameof(NOTES_REC_ID);
			public const string ROW_ID = nameof(ROW_ID);
		}
		internal static class hd_mttr_note_rec
		{
			public const string ADD_DATE = nameof(ADD_DATE);
			public const string CHANGE_DATE = nameof(CHANGE_DATE);
			public const string MATTER_REC_ID = nameof(MATTER_REC_ID);
			public const string NOTES_REC_ID = nameof(NOTES_REC_ID);
			public const string ROW_ID = nameof(ROW_ID);
		}
	}

	/// <summary>
	/// A holds only the nested class ReferenceCopyEdits with one constant. It is reached as
	/// A.ReferenceCopyEdits.representing, and its value is the lower-case "representing".
	/// </summary>
	internal static class A
	{
		internal static class ReferenceCopyEdits
		{
			public const string representing = nameof(representing);
		}
	}

	/// <summary>
	/// CommonNames sits directly in the Fentenia namespace, outside LegacyLexicon. Its values keep
	/// their mixed case, as in "Created_At_Utc".
	/// </summary>
	internal static class CommonNames
	{
		public const string Id = nameof(Id);
		public const string Created_At_Utc = nameof(Created_At_Utc);
		public const string Updated_At_Utc = nameof(Updated_At_Utc);
	}
}

namespace UniversalMigrator.Extract.Fentenia.Properties
{
	/// <summary>
	/// This class has the same simple name as System.Environment. A file that imports both
	/// namespaces gets an ambiguous reference unless it qualifies the one it means.
	/// </summary>
	internal static class Environment
	{
		public const string String_11 = nameof(String_11);
		public const string String_12 = nameof(String_12);
		public const string String_13 = nameof(String_13);
		public const string String_14 = nameof(String_14);
		public const string String_15 = nameof(String_15);
	}
}

namespace UniversalMigrator.Extract.Fentenia.Legacy
{
	internal static class Internal
	{
	}

	/// <summary>
	/// Strings.ID groups names that all begin fentenia_document_ or fentenia_matter_. As elsewhere,
	/// each value is the identifier itself; for example, fentenia_matter_billing_zip gives
	/// "fentenia_matter_billing_zip".
	/// </summary>
	internal static class Strings
	{
		internal static class ID
		{
			public const string fentenia_document_all = nameof(fentenia_document_all);
			public const string fentenia_document_document_id = nameof(fentenia_document_document_id);
			public const string fentenia_document_matter_id = nameof(fentenia_document_matter_id);
			public const string fentenia_document_parent_document_id = nameof(fentenia_document_parent_document_id);
			public const string fentenia_matter_all = nameof(fentenia_matter_all);
			/// <summary>
			/// fentenia_matter_billing_address, fentenia_matter_billing_address_1 and
			/// fentenia_matter_billing_address_2 are three separate names with three different
			/// values.
			/// </summary>
			public const string fentenia_matter_billing_address = nameof(fentenia_matter_billing_address);
			public const string fentenia_matter_billing_address_1 = nameof(fentenia_matter_billing_address_1);
			public const string fentenia_matter_billing_address_2 = nameof(fentenia_matter_billing_address_2);
			public const string fentenia_matter_billing_city = nameof(fentenia_matter_billing_city);
			public const string fentenia_matter_billing_email = nameof(fentenia_matter_billing_email);
			public const string fentenia_matter_billing_first_name = nameof(fentenia_matter_billing_first_name);
			public const string fentenia_matter_billing_last_name = nameof(fentenia_matter_billing_last_name);
			public const string fentenia_matter_billing_phone = nameof(fentenia_matter_billing_phone);
			public const string fentenia_matter_billing_state = nameof(fentenia_matter_billing_state);
			public const string fentenia_matter_billing_zip = nameof(fentenia_matter_billing_zip);
			public const string fentenia_matter_client_id = nameof(fentenia_matter_client_id);
			public const string fentenia_matter_client_id_string = nameof(fentenia_matter_client_id_string);
			public const string fentenia_matter_client_name = nameof(fentenia_matter_client_name);
			public const string fentenia_matter_date_closed = nameof(fentenia_matter_date_closed);
			public const string fentenia_matter_date_created_tm = nameof(fentenia_matter_date_created_tm);
			public const string fentenia_matter_date_opened = nameof(fentenia_matter_date_opened);
			public const string fentenia_matter_date_updated_tm = nameof(fentenia_matter_date_updated_tm);
			public const string fentenia_matter_file = nameof(fentenia_matter_file);
			public const string fentenia_matter_is_active = nameof(fentenia_matter_is_active);
			public const string fentenia_matter_is_closed = nameof(fentenia_matter_is_closed);
			public const string fentenia_matter_matter_id_string = nameof(fentenia_matter_matter_id_string);
			public const string fentenia_matter_memo = nameof(fentenia_matter_memo);
			public const string fentenia_matter_name = nameof(fentenia_matter_name);
			public const string fentenia_matter_originating_attorney_id = nameof(fentenia_matter_originating_attorney_id);
			public const string fentenia_matter_other = nameof(fentenia_matter_other);
			public const string fentenia_matter_practice_area_id = nameof(fentenia_matter_practice_area_id);
			public const string fentenia_matter_responsible_attorney_user_id = nameof(fentenia_matter_responsible_attorney_user_id);
			public const string fentenia_matter_short_file_name = nameof(fentenia_matter_short_file_name);
			public const string fentenia_matter_status_report = nameof(fentenia_matter_status_report);
			public const string fentenia_matter_summary = nameof(fentenia_matter_summary);
		}
	}

	internal static partial class __DbDataReaderExtensions
	{
		/// <summary>
		/// Because the class is partial, the compiler merges every part declared with this name in
		/// this namespace into one class, and these three constants become members of it.
		/// </summary>
		public const string PostalAddress = nameof(PostalAddress);
		public const string PostalAddressLabelLexicon = nameof(PostalAddressLabelLexicon);
		public const string PostalAddressLabelLexicon1 = nameof(PostalAddressLabelLexicon1);
	}

}

namespace UniversalMigrator.Extract.Fentenia.Legacy
{
	internal partial record DocumentVersion
	{
		/// <summary>
		/// Entity is nested in the partial record DocumentVersion and is reached as
		/// DocumentVersion.Entity. Its TableName holds "TableName", like every TableName here, so
		/// the value alone does not tell tables apart.
		/// </summary>
		internal static class Entity
		{
			public const string DateEditedPropertyName = nameof(DateEditedPropertyName);
			public const string DateInsertedPropertyName = nameof(DateInsertedPropertyName);
			public const string PFKdocument_version_info__document_id_is_records_id_where_record_kind_is_3 = nameof(PFKdocument_version_info__document_id_is_records_id_where_record_kind_is_3);
			public const string PFKdocument_version_route__authorId_is_a_records_id_where_record_kind_is_3 = nameof(PFKdocument_version_route__authorId_is_a_records_id_where_record_kind_is_3);
			public const string PFieldDocumentVersionInfoContentFile = nameof(PFieldDocumentVersionInfoContentFile);
			public const string PFieldDocumentVersionInfoContentFolder = nameof(PFieldDocumentVersionInfoContentFolder);
			public const string PFieldDocumentVersionRouteVersiondate2 = nameof(PFieldDocumentVersionRouteVersiondate2);
			public const string PK38203px_2 = nameof(PK38203px_2);
			public const string TableName = nameof(TableName);
		}
	}
}

namespace UniversalMigrator.Extract.Fentenia.Legacy
{
	internal partial record EventCategory
	{
		/// <summary>
		/// EventCategory.Entity and EventCategoryLexicon.Entity are distinct classes that share a
		/// simple name. Each is reached only through its own record.
		/// </summary>
		internal static class Entity
		{
			public const string DateEditedPropertyName = nameof(DateEditedPropertyName);
			public const string DateInsertedPropertyName = nameof(DateInsertedPropertyName);
			public const string PFieldFsick_leavestypesIsc = nameof(PFieldFsick_leavestypesIsc);
			public const string PFieldFsick_leavestypesPositionFsick_leavestypes = nameof(PFieldFsick_leavestypesPositionFsick_leavestypes);
			public const string PK10205px_2 = nameof(PK10205px_2);
			public const string TableName = nameof(TableName);
		}
	}
}

namespace UniversalMigrator.Extract.Fentenia.Legacy
{
	internal partial record EventCategoryLexicon
	{
		/// <summary>
		/// Unlike the other two Entity classes, this one declares no DateEditedPropertyName or
		/// DateInsertedPropertyName.
		/// </summary>
		internal static class Entity
		{
			public const string PFKfsick_leavestypeslex2__item_key_is_grosssvacationhours = nameof(PFKfsick_leavestypeslex2__item_key_is_grosssvacationhours);
			public const string PFieldFsick_leavestypeslex2Itemvalue = nameof(PFieldFsick_leavestypeslex2Itemvalue);
			public const string PFieldFsick_leavestypeslex2Lexiconid = nameof(PFieldFsick_leavestypeslex2Lexiconid);
			public const string PK2003px_2 = nameof(PK2003px_2);
			public const string TableName = nameof(TableName);
		}
	}
}
