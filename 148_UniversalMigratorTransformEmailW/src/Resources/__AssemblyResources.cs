/*
 * Declares this assembly's resource dictionary type, which also implements IComponentConnector and
 * has an empty constructor.
 */
using System.Windows.Markup;
namespace UniversalMigrator.Transform.Email.Wpf.Resources
{
    public partial class __AssemblyResources: System.Windows.ResourceDictionary, IComponentConnector
    {
        public __AssemblyResources() {
        }
    }
}
