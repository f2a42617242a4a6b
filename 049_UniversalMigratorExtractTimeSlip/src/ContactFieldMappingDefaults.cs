/*
 * Default field choices: the reference code comes from the second nickname, the full name from the
 * Name record, and deduplication uses the contact Id.
 */
namespace UniversalMigrator.Extract.TimeSlips;

public static class ContactFieldMappingDefaults
{
	public static ContactField ReferenceCode { get; } = ContactField.Name_Nickname2;
	public static ContactField FullName { get; } = ContactField.Name_FullName;
}

public static class ContactDeduplicatorMappingDefaults
{
	public static ContactField DeduplicateBy { get; } = ContactField.Id;
}
