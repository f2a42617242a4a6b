namespace UniversalMigrator.Inject.Folder;

/// <summary>
/// The tokens that the built-in path templates use. A token is filled from the field set property
/// of the same name, so each is the name of that property; the two with no such property stay
/// unfilled and make their template fail.
/// </summary>
public static class TokenNames
{
	public const string CTC_NAME = nameof(ContactFieldSet.Contact_FullName);
	public const string MTR_REF = nameof(MatterFieldSet.Matter_ReferenceCode);
	public const string MTR_SUBJECT = nameof(MatterFieldSet.Matter_Subject);
	public const string MTR_MATTERS_NAME = nameof(MTR_MATTERS_NAME);
	public const string MTR_STATUS_DATE_OPENED_YYYY_MM = nameof(MTR_STATUS_DATE_OPENED_YYYY_MM);
	public const string DOC_Id = nameof(DocumentFieldSet.Document_Id);
	public const string DOC_REF = nameof(DocumentFieldSet.Document_ReferenceCode);
	public const string DOC_NAME = nameof(DocumentFieldSet.Document_Name);
	public const string DOC_CREATED_AT = nameof(DocumentFieldSet.Document_CreatedAt);
}
