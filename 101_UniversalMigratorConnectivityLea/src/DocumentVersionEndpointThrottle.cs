/*
 * Sends document version content package requests through DefaultEndpointThrottle's InvokeAsync as
 * a lambda that calls the wrapped IDocumentVersionEndpoint.
 */
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class DocumentVersionEndpointThrottle(IDocumentVersionEndpoint Base)
    : DefaultEndpointThrottle<IDocumentVersionEndpoint>(Base), IDocumentVersionEndpoint
{
    public Task<ContentPackage> GetContentPackageAsync(string DocumentId)
    {
        return InvokeAsync(() => Base.GetContentPackageAsync(DocumentId));
    }
}
