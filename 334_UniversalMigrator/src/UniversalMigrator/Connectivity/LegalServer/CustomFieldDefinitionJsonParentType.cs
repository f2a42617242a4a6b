/*
 * Parent kinds for a custom field definition; Unknown is the zero default.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

public enum CustomFieldDefinitionJsonParentType
{
    Unknown = 0,
    Contact,
    Matter,
}
