namespace UniversalMigrator.Wpf
{
    public partial class MigrationDataModel
    {
    }
}
