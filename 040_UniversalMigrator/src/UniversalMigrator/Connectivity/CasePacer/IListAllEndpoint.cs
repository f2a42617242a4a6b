namespace UniversalMigrator.Connectivity.CasePacer;

/// <summary>
///   List-drain accessor surface for endpoints that can return every
///   row of their collection.
/// </summary>
///
/// <typeparam name="TJson">
///   The <c>*_Json</c> DTO type returned by the implementing endpoint.
/// </typeparam>
public interface IListAllEndpoint<TJson>
{
   /// <summary>Returns all rows of the endpoint's collection.</summary>
   System.Threading.Tasks.Task<System.Nullable<System.Collections.Immutable.ImmutableArray<TJson>>> ListAllAsync(System.Threading.CancellationToken Token);
}
