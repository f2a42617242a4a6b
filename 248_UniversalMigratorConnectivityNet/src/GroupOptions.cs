/*
 * Enum not marked Flags: None is 0 and SendWelcomeEmail is 1.
 */
namespace UniversalMigrator.Connectivity.NetDocuments
{
    public enum GroupOptions
    {
        None = 0,
        SendWelcomeEmail = 1,
    }
}
