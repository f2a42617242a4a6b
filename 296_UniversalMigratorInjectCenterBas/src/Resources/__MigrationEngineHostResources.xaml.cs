/*
 * Code-behind half of the engine host resources XAML class, with an empty constructor.
 */
namespace UniversalMigrator.Inject.CenterBase.Wpf.Resources
{
    public partial class __MigrationEngineHostResources
    {
        public __MigrationEngineHostResources()
        {
        }

    }
}
