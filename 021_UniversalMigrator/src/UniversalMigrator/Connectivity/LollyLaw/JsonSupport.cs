/*
 * Shared contracts for the JSON record types: the audit fields a record exposes, and two ways an
 * endpoint supplies records, either as one full list or through a page walker for queries.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections.Immutable;


namespace UniversalMigrator.Connectivity.LollyLaw;


public interface IAuditBase
{
	public bool Deleted { get ; }
    public long? CreatedByUserId { get ; }
    public string CreatedByUserDisplayName { get ; }
    public DateTimeOffset? CreatedDate { get ; }
    public long? UpdatedByUserId { get ; }
    public string UpdatedByUserDisplayName { get ; }
    public DateTimeOffset? UpdatedDate { get ; }
}

public interface IListAllEndpoint<TJson>
{
	/// <summary>
	/// Because the array is nullable, an implementation can return null as a result distinct from
	/// an empty array.
	/// </summary>
	public Task<ImmutableArray<TJson>?> ListAllAsync ( CancellationToken Token ) ;
}

public interface IQueryEndpoint<TJson>
{
	public ConcurrentPageWalker<TJson> GetQuery ( ) ;
}
