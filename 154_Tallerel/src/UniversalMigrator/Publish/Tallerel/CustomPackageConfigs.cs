using UpdateFramework;
using UpdateFramework.Data;

namespace UniversalMigrator.Publish.Tallerel
{
    /// <summary>
    /// Package configuration static members.
    /// </summary>
    internal static class CustomPackageConfigs
    {
        /// <summary>
        /// The default package configuration.
        /// </summary>
        public static PackageJson Default { get; } =
            UniversalMigrator.EntryPoint.PackageConfigs.FromId("UniversalMigrator.Tallerel");
    }
}
