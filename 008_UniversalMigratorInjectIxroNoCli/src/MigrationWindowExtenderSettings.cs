/*
 * Holds three email import flags, set once at creation; two records are equal when all three flags
 * match.
 */
namespace UniversalMigrator.Inject.IxroNo.Clio.Wpf.EmailOptions;

public record MigrationWindowExtenderSettings
{
    public bool Import_Communication_Format_Eml { get; init; }
    public bool Import_Communication_Format_Msg { get; init; }
    public bool Import_Communication_Contacts_Create { get; init; }
}
