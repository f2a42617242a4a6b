/*
 * Three-value enum numbered 0 to 2, with Unfile as the zero default.
 */
namespace UniversalMigrator.Connectivity.NetDocuments
{
    public enum DeleteMethod
    {
        Unfile = 0,
        Delete = 1,
        Destroy = 2,
    }
}
