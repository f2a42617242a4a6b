/*
 * Defines an enum with two named authentication modes, App and User.
 */
namespace UniversalMigrator.Common.Clio.Helpers
{
    public enum AuthenticationMode
    {
        App,
        User
    }
}
