/*
 * Defines two endpoint contracts over a JSON type TJson: one fetches every item at once, the other
 * returns a LinearCursorWalker query.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Cvent;

public interface IGetAllEndpoint<TJson>
{
    /// <summary>
    /// The nullable return lets an implementation give null, which is distinct from an empty array.
    /// </summary>
    Task<ImmutableArray<TJson>?> GetAllAsync(CancellationToken Token);
}

public interface ILinearQueryEndpoint<TJson>
{
    LinearCursorWalker<TJson> GetQuery();
}
