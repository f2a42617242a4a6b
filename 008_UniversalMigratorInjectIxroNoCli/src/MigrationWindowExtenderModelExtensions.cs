/*
 * Copies the three email import flags from a MigrationWindowExtenderModel into a new
 * MigrationWindowExtenderSettings record, so later changes to the model do not reach it.
 */
namespace UniversalMigrator.Inject.IxroNo.Clio.Wpf.EmailOptions;

public static class MigrationWindowExtenderModelExtensions
{
    public static MigrationWindowExtenderSettings ToSettings(this MigrationWindowExtenderModel This)
    {
        return new MigrationWindowExtenderSettings
        {
            Import_Communication_Format_Eml = This?.Import_Communication_Format_Eml ?? false,
            Import_Communication_Format_Msg = This?.Import_Communication_Format_Msg ?? false,
            Import_Communication_Contacts_Create = This?.Import_Communication_Contacts_Create ?? false
        };
    }
}
