/*
 * Default matter fields: the reference code comes from the second nickname, the subject from the
 * full name, and the description from the in-reference-to text.
 */
namespace UniversalMigrator.Extract.TimeSlips;

public static class MatterFieldMappingDefaults
{
	public static ContactField ReferenceCode { get; } = ContactField.Name_Nickname2;
	public static ContactField Subject { get; } = ContactField.Name_FullName;
	public static ContactField Description { get; } = ContactField.Contact_InReferenceTo;
}
