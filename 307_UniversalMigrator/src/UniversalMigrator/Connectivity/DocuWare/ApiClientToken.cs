/*
 * Token base whose default ApplyToAsync leaves requests unchanged.
 */
namespace UniversalMigrator.Connectivity.DocuWare;

public abstract record ApiClientToken : DisplayRecord
{
    public virtual async Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token) { }
}
