/*
 * Groups three constant strings: a CLR namespace name, a XAML namespace identifier and a prefix.
 */
using System.Windows;

namespace EvleNix.Connectivity.DropBox.Wpf
{
    public static class XamlNamespaceInfo
    {
        /// <summary>
        /// As const values they compile into callers, so changing one means rebuilding those
        /// callers.
        /// </summary>
        public const string XamlRootNamespace = "EvleNix.Connectivity.DropBox.Wpf";
        public const string XamlNamespace = "http://schemas.evlenix.com/2008/xaml/presentation";
        public const string XamlPrefix = "DropBox";
    }
}
