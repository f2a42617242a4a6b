/*
 * Fetches a content package by sync data type and untyped key; may return null.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IContentPackageEndpoint : IApiEndpoint
{
    Task<ContentPackage?> GetAsync(
        SyncDataType Type,
        object Key
    );
}
