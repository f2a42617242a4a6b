namespace UniversalMigrator.Extract.ValmeTia
{
    internal partial class LegacyDatabase : System.Threading.Tasks.LegacyDatabaseBase
    {
    }
}
