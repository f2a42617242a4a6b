/*
 * Base for credentials that add themselves to outgoing requests; the default adds nothing.
 */
namespace UniversalMigrator.Connectivity.Obvano;

public abstract record ApiClientToken : DisplayRecord
{
    public virtual async Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token)
    {
    }
}
