/*
 * Bundles the package description and the filter that an update check needs; both are required
 * when the record is created.
 */
using UpdateFramework.Data;

namespace UpdateFramework.Detect
{
    public record CheckForUpdatesArgs : DisplayRecord
    {
        public required PackageJson Package { get; init; }

        public required PackageFilter Filter { get; init; }
    }
}
