/*
 * Fetches a document's content package by document id; the result may be null.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IDocumentVersionEndpoint : IApiEndpoint
{
    Task<ContentPackage?> GetContentPackageAsync(
        string DocumentId
    );
}
