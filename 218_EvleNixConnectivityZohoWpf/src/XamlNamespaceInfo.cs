using System;              // Contains Type
using System.Xaml.Schema;

namespace EvleNix.Connectivity.Zoho.Wpf
{
    /// <summary>
    /// Namespace information for XAML.
    /// </summary>
    public static class XamlNamespaceInfo
    {
        /// <summary>
        /// Runtime namespace.
        /// </summary>
        public const string
          XamlNamespace = "http://schemas.appvendor.example/2008/xaml/presentation";

        /// <summary>
        /// Root namespace used for XAML manifest resources.
        /// </summary>
        public const string
          XamlRootNamespace = "EvleNix.Connectivity.Zoho.Wpf";

        /// <summary>
        /// Xaml prefix.
        /// </summary>
        public const string
          XamlPrefix = "Zoho";
    }
}
