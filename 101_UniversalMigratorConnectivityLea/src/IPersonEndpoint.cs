/*
 * Fetches a person's content package by person id; the result may be null.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IPersonEndpoint : IApiEndpoint
{
    Task<ContentPackage?> GetContentPackageAsync(
        string PersonId
    );
}
