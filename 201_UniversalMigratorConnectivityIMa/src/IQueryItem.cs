/*
 * A query that returns a ResponseJson wrapping TJson and can be cancelled through its token.
 */
namespace UniversalMigrator.Connectivity.IManageWork;
public interface IQueryItem<TJson>
{
    Task<ResponseJson<TJson>> InvokeAsync(CancellationToken Token);
}
