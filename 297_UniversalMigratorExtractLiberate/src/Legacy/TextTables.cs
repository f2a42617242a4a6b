// The text of these tables (query texts, column names, id prefixes, labels and messages) is not in
// this repository: each member gives its own name.
namespace UniversalMigrator.Extract.Liberate.Legacy;

/// <summary>
/// Query texts of the readers that list a generated table.
/// </summary>
internal static class GENERATED
{
	public const string CONTACTPOSTALADDRESS = nameof(CONTACTPOSTALADDRESS);
	public const string COUNTRY = nameof(COUNTRY);
	public const string COUNTY = nameof(COUNTY);
	public const string DOCUMENTCATEGORYASSIGNMENT = nameof(DOCUMENTCATEGORYASSIGNMENT);
	public const string DOCUMENTCATEGORY_CUSTOM = nameof(DOCUMENTCATEGORY_CUSTOM);
	public const string DOCUMENTCATEGORY_STANDARD = nameof(DOCUMENTCATEGORY_STANDARD);
}

/// <summary>
/// Column names of the generated tables.
/// </summary>
internal static class COLUMN
{
	public const string CONTACT_ID = nameof(CONTACT_ID);
	public const string COUNTRYCODE = nameof(COUNTRYCODE);
	public const string DISPLAYORDER = nameof(DISPLAYORDER);
	public const string DISPLAY_ORDER = nameof(DISPLAY_ORDER);
	public const string DOCUMENTCATEGORY_CODE = nameof(DOCUMENTCATEGORY_CODE);
	public const string DOCUMENTVERSION_ID = nameof(DOCUMENTVERSION_ID);
	public const string ID = nameof(ID);
	public const string ISMAILING = nameof(ISMAILING);
	public const string ISOCODE = nameof(ISOCODE);
	public const string PARENTCODE = nameof(PARENTCODE);
	public const string POSTAL_ADDRESS_ID = nameof(POSTAL_ADDRESS_ID);
	public const string REFERENCECODE = nameof(REFERENCECODE);
	public const string REFRERENCECODE = nameof(REFRERENCECODE);
	public const string SUBJECT = nameof(SUBJECT);
	public const string UNMCODE = nameof(UNMCODE);
}

/// <summary>
/// Column names of the matter and matter custom field definition results.
/// </summary>
internal static class ColumnNames
{
	public const string FDEF_Field = nameof(FDEF_Field);
	public const string FDEF_Format = nameof(FDEF_Format);
	public const string FDEF_Subject = nameof(FDEF_Subject);
	public const string FDEF_Type = nameof(FDEF_Type);
	public const string FILE_Account1 = nameof(FILE_Account1);
	public const string FILE_ArchiveCaseCode = nameof(FILE_ArchiveCaseCode);
	public const string FILE_CODE1 = nameof(FILE_CODE1);
	public const string FILE_CaseAlert = nameof(FILE_CaseAlert);
	public const string FILE_Client1 = nameof(FILE_Client1);
	public const string FILE_CloseDate = nameof(FILE_CloseDate);
	public const string FILE_Code = nameof(FILE_Code);
	public const string FILE_DestroyDate = nameof(FILE_DestroyDate);
	public const string FILE_Name = nameof(FILE_Name);
	public const string FILE_OpenDate = nameof(FILE_OpenDate);
	public const string FILE_Owner = nameof(FILE_Owner);
	public const string FILE_Ref = nameof(FILE_Ref);
	public const string FILE_Reporting1 = nameof(FILE_Reporting1);
	public const string FILE_RiskStatus = nameof(FILE_RiskStatus);
	public const string FILE_Status = nameof(FILE_Status);
	public const string FILE_Supervisor = nameof(FILE_Supervisor);
	public const string FILE_Team = nameof(FILE_Team);
	public const string FILE_Type = nameof(FILE_Type);
	public const string FILE_User = nameof(FILE_User);
}

/// <summary>
/// Column names of the document, fee earner and item address results.
/// </summary>
internal static class DataReaderKeys
{
	public const string ClientLEDES = nameof(ClientLEDES);
	public const string Code = nameof(Code);
	public const string Date = nameof(Date);
	public const string EntryDocument = nameof(EntryDocument);
	public const string EntryHistory = nameof(EntryHistory);
	public const string EntryRevision = nameof(EntryRevision);
	public const string EntryUpdated = nameof(EntryUpdated);
	public const string FeeEarnerEmail = nameof(FeeEarnerEmail);
	public const string FeeEarnerFax = nameof(FeeEarnerFax);
	public const string FeeEarnerFirstName = nameof(FeeEarnerFirstName);
	public const string FeeEarnerLastName = nameof(FeeEarnerLastName);
	public const string FeeEarnerPhoneNumber = nameof(FeeEarnerPhoneNumber);
	public const string FeeEarnerPrefix = nameof(FeeEarnerPrefix);
	public const string FeeEarnerRecord = nameof(FeeEarnerRecord);
	public const string FileExtension = nameof(FileExtension);
	public const string FileName = nameof(FileName);
	public const string MatterLEDES = nameof(MatterLEDES);
	public const string RecordItemLink = nameof(RecordItemLink);
	public const string RecordItemType = nameof(RecordItemType);
	public const string RecordItemValue = nameof(RecordItemValue);
	public const string Source = nameof(Source);
	public const string UserLEDES = nameof(UserLEDES);
	public const string Version = nameof(Version);
}

/// <summary>
/// Values that the document reader compares with or reads by.
/// </summary>
internal static class DataReaderValues
{
	public const string DateFormat = nameof(DateFormat);
	public const string NoSource = nameof(NoSource);
}

/// <summary>
/// The subjects of a client's phone numbers, web and e-mail addresses.
/// </summary>
internal static class Labels
{
	public const string Phone_Direct = nameof(Phone_Direct);
	public const string Phone_Fax = nameof(Phone_Fax);
	public const string Phone_Home = nameof(Phone_Home);
	public const string Phone_Mobile = nameof(Phone_Mobile);
	public const string Phone_Work = nameof(Phone_Work);
}

/// <summary>
/// The comments that the matter custom field agents leave on what they do not carry over.
/// </summary>
internal static class FileMappingResources
{
	public const string CustomFieldNotMigrated = nameof(CustomFieldNotMigrated);
	public const string MatterCustomFieldDefinitionMappingDidNotRecognizeFormulaSyntax = nameof(MatterCustomFieldDefinitionMappingDidNotRecognizeFormulaSyntax);
}

/// <summary>
/// The prefixes of the ids that the agents build for each kind of record.
/// </summary>
internal static class MigrationDbContextTablePrefix
{
	public const string Client = nameof(Client);
	public const string Contact = nameof(Contact);
	public const string ContactItemAddress = nameof(ContactItemAddress);
	public const string ContactPostalAddress = nameof(ContactPostalAddress);
	public const string DocumentCategory = nameof(DocumentCategory);
	public const string FeeEarner = nameof(FeeEarner);
	public const string FinalTimeActivity = nameof(FinalTimeActivity);
	public const string MatterCustomFieldDefinitionPrefix = nameof(MatterCustomFieldDefinitionPrefix);
	public const string PracticeArea = nameof(PracticeArea);
	public const string TimeActivityDraft = nameof(TimeActivityDraft);
	public const string User = nameof(User);
}

/// <summary>
/// The id of the gender custom field preset for a gender that is unknown or not disclosed.
/// </summary>
internal static class LegacyGenderId
{
	public const string UnknownOrUndisclosed = nameof(UnknownOrUndisclosed);
}
