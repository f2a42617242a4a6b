// Text tables of the Alvonix extractor: their text is not in this repository, so each member gives
// its own name (the query texts, the column names of the contacts, documents, custom fields and
// matters, the document folders and file names, the agents' names and the id prefixes).
global using static UniversalMigrator.Extract.Alvonix.Legacy.AgentTexts;

namespace UniversalMigrator.Extract.Alvonix.Sql
{
	// The records import this namespace; the query table stands beside them below.
	internal static class NamespaceMarker
	{
	}
}

namespace UniversalMigrator.Extract.Alvonix.Legacy.Extensions
{
	/// <summary>
	/// Column names in the Legacy.Extensions namespace, kept apart from the Legacy tables below.
	/// Because nameof yields the identifier, SourceDocuments_FileId holds "SourceDocuments_FileId",
	/// a different text from FileId.
	/// </summary>
	internal static class Columns
	{
		public const string FileId = nameof(FileId);
		/// <summary>
		/// The Issue4_ names form one group: approval, filing and validity, each with a date and a
		/// description, plus a customer responsibility column.
		/// </summary>
		public const string Issue4_ApprovalDate = nameof(Issue4_ApprovalDate);
		public const string Issue4_ApprovalDescription = nameof(Issue4_ApprovalDescription);
		public const string Issue4_CustomerResponsibility = nameof(Issue4_CustomerResponsibility);
		public const string Issue4_FilingDate = nameof(Issue4_FilingDate);
		public const string Issue4_FilingDescription = nameof(Issue4_FilingDescription);
		public const string Issue4_ValidDescription = nameof(Issue4_ValidDescription);
		public const string Issue4_ValidUntilDate = nameof(Issue4_ValidUntilDate);
		/// <summary>
		/// The passport columns share the Passports_ prefix, so their texts cannot match other ids
		/// such as Contact_.Id.
		/// </summary>
		public const string Passports_Id = nameof(Passports_Id);
		public const string Passports_IssueDate = nameof(Passports_IssueDate);
		public const string Passports_Number = nameof(Passports_Number);
		public const string Passports_PlaceOfIssue = nameof(Passports_PlaceOfIssue);
		public const string Settings_CountryName = nameof(Settings_CountryName);
		public const string SourceCerenadeSettingsDocumentTypes_Id = nameof(SourceCerenadeSettingsDocumentTypes_Id);
		public const string SourceDocuments_AdditionalInformation = nameof(SourceDocuments_AdditionalInformation);
		public const string SourceDocuments_ClientId = nameof(SourceDocuments_ClientId);
		public const string SourceDocuments_DocumentType = nameof(SourceDocuments_DocumentType);
		public const string SourceDocuments_FileContent = nameof(SourceDocuments_FileContent);
		public const string SourceDocuments_FileId = nameof(SourceDocuments_FileId);
		public const string SourceDocuments_FileName = nameof(SourceDocuments_FileName);
		public const string SourceDocuments_FileType = nameof(SourceDocuments_FileType);
		public const string SourceDocuments_UploadDate = nameof(SourceDocuments_UploadDate);
	}
}

namespace UniversalMigrator.Extract.Alvonix.Legacy
{
	/// <summary>
	/// Query texts. Code inside the Legacy namespace that writes Sql resolves to this class,
	/// because a type in the enclosing namespace is found before the separate Sql namespace
	/// declared above.
	/// </summary>
	internal static class Sql
	{
		/// <summary>
		/// Every query constant starts with Extract_ and ends with _Select, and each holds that
		/// same name as its text.
		/// </summary>
		public const string Extract_Alvonix_DocumentFolder_ForMatter_Select = nameof(Extract_Alvonix_DocumentFolder_ForMatter_Select);
		public const string Extract_Alvonix_Login_Select = nameof(Extract_Alvonix_Login_Select);
		public const string Extract_Alvonix_MatterClient_Select = nameof(Extract_Alvonix_MatterClient_Select);
		public const string Extract_Alvonix_MatterCustomFieldDefinition_Select = nameof(Extract_Alvonix_MatterCustomFieldDefinition_Select);
		public const string Extract_Alvonix_MatterCustomFieldValue_Select = nameof(Extract_Alvonix_MatterCustomFieldValue_Select);
		public const string Extract_Alvonix_MatterFilingTypes_Select = nameof(Extract_Alvonix_MatterFilingTypes_Select);
		public const string Extract_Alvonix_MatterNote_Select = nameof(Extract_Alvonix_MatterNote_Select);
		public const string Extract_Alvonix_MatterParticipant_Select = nameof(Extract_Alvonix_MatterParticipant_Select);
		public const string Extract_Alvonix_MatterUser_Select = nameof(Extract_Alvonix_MatterUser_Select);
		public const string Extract_Alvonix_Matter_Select = nameof(Extract_Alvonix_Matter_Select);
		public const string Extract_Alvonix_OfficeDocument_Select = nameof(Extract_Alvonix_OfficeDocument_Select);
		public const string Extract_Alvonix_OfficeLawFIrm_Select = nameof(Extract_Alvonix_OfficeLawFIrm_Select);
		public const string Extract_Alvonix_PracticeArea_Select = nameof(Extract_Alvonix_PracticeArea_Select);
	}

	/// <summary>
	/// AgRequest, AcRequest and AdRequest each declare SelectStatements with the same text
	/// "SelectStatements", so only the class name tells callers which set they mean.
	/// </summary>
	internal static class AgRequest
	{
		public const string SelectStatements = nameof(SelectStatements);
	}

	internal static class AgColumn
	{
		/// <summary>
		/// nameof keeps the leading double underscore, so the text is "__SyntheticId".
		/// </summary>
		public const string __SyntheticId = nameof(__SyntheticId);
	}

	/// <summary>
	/// Despite the class name, these members are name strings, not numbers.
	/// </summary>
	internal static class CommonOrdinals
	{
		public const string DisplayName = nameof(DisplayName);
		public const string Name = nameof(Name);
		public const string TypeId = nameof(TypeId);
	}

	internal static class CustomFieldOrdinals
	{
		public const string Options = nameof(Options);
		public const string Sort = nameof(Sort);
	}

	/// <summary>
	/// Contact_.Id, Matter_.Id, ContactRelationshipTypeColumn.Id and DocumentFileTable.Column.Id
	/// all hold "Id". The class prefix only helps a reader, because the database sees the same
	/// name.
	/// </summary>
	internal static class Contact_
	{
		public const string ContactTypeId = nameof(ContactTypeId);
		public const string CreateDate = nameof(CreateDate);
		public const string Custom_AlienNumber = nameof(Custom_AlienNumber);
		public const string Custom_Birth_City = nameof(Custom_Birth_City);
		public const string Custom_Birth_Country = nameof(Custom_Birth_Country);
		public const string Custom_Birth_Region = nameof(Custom_Birth_Region);
		public const string Custom_DateOfBirth = nameof(Custom_DateOfBirth);
		public const string Custom_GenderId = nameof(Custom_GenderId);
		public const string Custom_Nationality = nameof(Custom_Nationality);
		public const string Custom_SSN = nameof(Custom_SSN);
		public const string DisplayNumber_External = nameof(DisplayNumber_External);
		public const string DisplayNumber_Internal = nameof(DisplayNumber_Internal);
		public const string Email = nameof(Email);
		public const string EthnicityId = nameof(EthnicityId);
		public const string EyeColorId = nameof(EyeColorId);
		public const string Fax = nameof(Fax);
		public const string GenderId = nameof(GenderId);
		public const string HairColorId = nameof(HairColorId);
		public const string Id = nameof(Id);
		public const string MaidenName = nameof(MaidenName);
		public const string MaritalStatus = nameof(MaritalStatus);
		public const string Name1 = nameof(Name1);
		public const string Name2 = nameof(Name2);
		public const string Name3 = nameof(Name3);
		public const string Phone_Cell = nameof(Phone_Cell);
		public const string Phone_Day = nameof(Phone_Day);
		public const string Phone_Evening = nameof(Phone_Evening);
		public const string Title = nameof(Title);
		public const string UpdateDate = nameof(UpdateDate);
	}

	/// <summary>
	/// DisplayNumber_External and DisplayNumber_Internal have the same texts as in Contact_, so a
	/// single query that selects them from both tables would need to qualify them.
	/// </summary>
	internal static class Matter_
	{
		public const string Created_At = nameof(Created_At);
		public const string Created_By = nameof(Created_By);
		public const string Custom_Filing_Id = nameof(Custom_Filing_Id);
		public const string Description = nameof(Description);
		public const string DisplayNumber_External = nameof(DisplayNumber_External);
		public const string DisplayNumber_Internal = nameof(DisplayNumber_Internal);
		public const string Id = nameof(Id);
		public const string MatterStatusDate = nameof(MatterStatusDate);
		public const string MatterStatusId = nameof(MatterStatusId);
		public const string OfficeDocumentId = nameof(OfficeDocumentId);
		public const string PracticeAreaId = nameof(PracticeAreaId);
		public const string Updated_At = nameof(Updated_At);
		public const string Updated_By = nameof(Updated_By);
	}

	internal static class MatterClient_
	{
		public const string ContactId = nameof(ContactId);
		public const string MatterId = nameof(MatterId);
	}
	/// <summary>
	/// Document folder names for contacts, matters and organizations; the contact ones are split
	/// into client, custom document, passport, profile picture and visa folders.
	/// </summary>
	internal static class CerenadeLegacy
	{
		public const string DocFolder_Contacts_ForContactClient = nameof(DocFolder_Contacts_ForContactClient);
		public const string DocFolder_Contacts_ForContactCustomDocument = nameof(DocFolder_Contacts_ForContactCustomDocument);
		public const string DocFolder_Contacts_ForContactPassport = nameof(DocFolder_Contacts_ForContactPassport);
		public const string DocFolder_Contacts_ForContactProfilePicture = nameof(DocFolder_Contacts_ForContactProfilePicture);
		public const string DocFolder_Contacts_ForContactVisa = nameof(DocFolder_Contacts_ForContactVisa);
		public const string DocFolder_Matters_ForMatter = nameof(DocFolder_Matters_ForMatter);
		public const string DocFolder_Matters_ForMatterUscisReceipts = nameof(DocFolder_Matters_ForMatterUscisReceipts);
		public const string DocFolder_Organizations_ForOrganizationDocument = nameof(DocFolder_Organizations_ForOrganizationDocument);
	}

	/// <summary>
	/// The profile picture's file name and file extension are two separate constants beside the
	/// folder values.
	/// </summary>
	internal static class CerenadeFieldValues
	{
		public const string ContactCustomDocumentFolder = nameof(ContactCustomDocumentFolder);
		public const string ContactPassportFolder = nameof(ContactPassportFolder);
		public const string ContactProfilePictureFileExtension = nameof(ContactProfilePictureFileExtension);
		public const string ContactProfilePictureFileName = nameof(ContactProfilePictureFileName);
		public const string ContactVisaFolder = nameof(ContactVisaFolder);
	}

	/// <summary>
	/// UserStrings.Participant and MemberRole.Other are single-member classes, and each holds its
	/// own identifier as text.
	/// </summary>
	internal static class UserStrings
	{
		public const string Participant = nameof(Participant);
	}

	internal static class MemberRole
	{
		public const string Other = nameof(Other);
	}

	internal static class ContactRelationshipTypeColumn
	{
		public const string Id = nameof(Id);
		/// <summary>
		/// ReciprocalTypeId sits beside Id, so a relationship type row carries a second type id.
		/// </summary>
		public const string ReciprocalTypeId = nameof(ReciprocalTypeId);
	}

	internal static class ContactRelationshipTypeTable
	{
		public const string ListSql = nameof(ListSql);
	}

	/// <summary>
	/// __Id and Filename also appear in AdColumn with the same texts, so only the class prefix
	/// separates them.
	/// </summary>
	internal static class AcColumn
	{
		public const string Alien_soc_date = nameof(Alien_soc_date);
		public const string Alien_soc_date_to = nameof(Alien_soc_date_to);
		public const string Alien_soc_from = nameof(Alien_soc_from);
		public const string Alien_soc_till = nameof(Alien_soc_till);
		public const string ApprTill = nameof(ApprTill);
		public const string ApprType = nameof(ApprType);
		public const string Classification = nameof(Classification);
		public const string Filename = nameof(Filename);
		public const string FormDesc = nameof(FormDesc);
		public const string FormName = nameof(FormName);
		public const string IssuedAt = nameof(IssuedAt);
		public const string IssuedWhere = nameof(IssuedWhere);
		public const string Note = nameof(Note);
		public const string NoticeDate = nameof(NoticeDate);
		public const string NoticeType = nameof(NoticeType);
		public const string NoticeWhere = nameof(NoticeWhere);
		public const string Number = nameof(Number);
		public const string RcptDate = nameof(RcptDate);
		public const string RcptWhere = nameof(RcptWhere);
		public const string ServiceCenter = nameof(ServiceCenter);
		/// <summary>
		/// The double underscore is part of the identifier, so nameof keeps it and the text is
		/// "__Id".
		/// </summary>
		public const string __Id = nameof(__Id);
	}

	internal static class AcRequest
	{
		public const string SelectStatements = nameof(SelectStatements);
	}

	internal static class AdColumn
	{
		public const string Filename = nameof(Filename);
		public const string __Id = nameof(__Id);
	}

	internal static class AdRequest
	{
		public const string SelectStatements = nameof(SelectStatements);
	}

	/// <summary>
	/// The contact file listing and its columns live together here, with the columns one level down
	/// as DocumentFileTable.Column.
	/// </summary>
	internal static class DocumentFileTable
	{
		public const string ListSql_ForContact = nameof(ListSql_ForContact);

		internal static class Column
		{
			/// <summary>
			/// FileStorageLocationId and ParentFolderId are two id columns of one file row, beside
			/// its content, name, type and upload date.
			/// </summary>
			public const string FileContent = nameof(FileContent);
			public const string FileName = nameof(FileName);
			public const string FileStorageLocationId = nameof(FileStorageLocationId);
			public const string FileType = nameof(FileType);
			public const string FileUploadDate = nameof(FileUploadDate);
			public const string Id = nameof(Id);
			public const string ParentFolderId = nameof(ParentFolderId);
			public const string SendFromUserId = nameof(SendFromUserId);
		}
	}

	internal static class RelationshipTable
	{
		/// <summary>
		/// This is a second nested class named Column, so Column alone does not say which table it
		/// belongs to and code must name the outer class.
		/// </summary>
		internal static class Column
		{
			public const string ClientId = nameof(ClientId);
		}
	}

	/// <summary>
	/// The global using static at the top of this file brings these constants into scope in every
	/// file of the project, so IdColumnsSql or ContactAddressIdPrefix can be written without the
	/// AgentTexts prefix. Another imported member with the same name would make such bare uses
	/// ambiguous.
	/// </summary>
	internal static class AgentTexts
	{
		public const string IdColumnsSql = nameof(IdColumnsSql);
		public const string ContactAddressIdPrefix = nameof(ContactAddressIdPrefix);
		public const string ContactEmailAddressIdPrefix = nameof(ContactEmailAddressIdPrefix);
		/// <summary>
		/// Phone ids get one prefix per kind (cell, fax, home and work), and since each prefix
		/// holds a different text, four phone entries of one contact get different ids.
		/// </summary>
		public const string ContactPhoneAddressIdCellPrefix = nameof(ContactPhoneAddressIdCellPrefix);
		public const string ContactPhoneAddressIdFaxPrefix = nameof(ContactPhoneAddressIdFaxPrefix);
		public const string ContactPhoneAddressIdHomePrefix = nameof(ContactPhoneAddressIdHomePrefix);
		public const string ContactPhoneAddressIdWorkPrefix = nameof(ContactPhoneAddressIdWorkPrefix);
	}

	/// <summary>
	/// Holds only a constant: this static class has no agent behavior of its own.
	/// </summary>
	internal static class CloneAgent
	{
		/// <summary>
		/// The id of this migration instance that note ids begin with.
		/// </summary>
		public const string InstanceId = nameof(InstanceId);
	}
}

namespace UniversalMigrator.Extract.Alvonix
{
	/// <summary>
	/// Agent names and a shared empty text. Empty is a static get-only property, not a constant, so
	/// unlike the AgentName_ constants it cannot serve as a default parameter value or a switch
	/// case label.
	/// </summary>
	internal static class Strings
	{
		/// <summary>
		/// No text (the fallback of an unknown address or unit type).
		/// </summary>
		public static string Empty { get; } = string.Empty;

		/// <summary>
		/// Each agent has its own name constant, and the task entry agents have two, one ending
		/// _ForContact and one ending _ForMatter.
		/// </summary>
		public const string AgentName_CalendarEntry = nameof(AgentName_CalendarEntry);
		public const string AgentName_CalendarEntryContact = nameof(AgentName_CalendarEntryContact);
		public const string AgentName_CalendarEntryRelatedMatter = nameof(AgentName_CalendarEntryRelatedMatter);
		public const string AgentName_Contact = nameof(AgentName_Contact);
		public const string AgentName_ContactAddress = nameof(AgentName_ContactAddress);
		public const string AgentName_ContactCustomFieldDefinition_ExtraFields = nameof(AgentName_ContactCustomFieldDefinition_ExtraFields);
		public const string AgentName_ContactNote = nameof(AgentName_ContactNote);
		public const string AgentName_ContactRelatedContact = nameof(AgentName_ContactRelatedContact);
		public const string AgentName_Matter = nameof(AgentName_Matter);
		public const string AgentName_MatterNote = nameof(AgentName_MatterNote);
		public const string AgentName_MatterParticipatingContact = nameof(AgentName_MatterParticipatingContact);
		public const string AgentName_PracticeArea = nameof(AgentName_PracticeArea);
		public const string AgentName_TaskEntry_ForContact = nameof(AgentName_TaskEntry_ForContact);
		public const string AgentName_TaskEntry_ForMatter = nameof(AgentName_TaskEntry_ForMatter);
		public const string AgentName_User = nameof(AgentName_User);
	}
}

namespace UniversalMigrator.Agents
{
	/// <summary>
	/// Declared in the UniversalMigrator.Agents namespace, so any file that imports that namespace,
	/// as UserAgent does, can write Current.Id.
	/// </summary>
	internal static class Current
	{
		/// <summary>
		/// The id that the filing type's custom field takes after its prefix.
		/// </summary>
		public const string Id = nameof(Id);
	}
}
