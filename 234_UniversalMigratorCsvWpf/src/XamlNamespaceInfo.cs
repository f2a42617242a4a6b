/*
 * Declares the XAML namespace identifier, prefix and root CLR namespace of this assembly as
 * compile-time constants.
 */
using Framework.Windows.Wpf;

namespace UniversalMigrator.Csv.Wpf
{
    public static class XamlNamespaceInfo
    {
        public const string XamlNamespace = "http://schemas.universalmigrator.com/2008/xaml/presentation";
        public const string XamlPrefix = "um";
        public const string XamlRootNamespace = "UniversalMigrator.Csv.Wpf";
    }
}
