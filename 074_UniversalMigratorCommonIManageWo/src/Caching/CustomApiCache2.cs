/*
 * Caches second-level custom attribute values, each keyed by its parent value's id and its own id.
 * The generic form reads every loaded value from a parent cache of first-level values. For each
 * one it lists the child values for this CustomIndex through the API at the maximum page size,
 * with all queries merged concurrently. Index 2 sits under 1 and 30 under 29. The other indexes
 * derive from CustomApiCache1.
 */
using System.Data;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;


namespace UniversalMigrator.Common.IManageWork.Caching;


public abstract class CustomApiCache2 : ApiCache<(string Custom1, string Custom2), CustomJson>
{
	/// <summary>
	/// Attribute number passed to the API list call.
	/// </summary>
	public abstract int CustomIndex { get; }


	protected override (string Custom1, string Custom2) GetId( CustomJson Input )
	{
		// A value with no parent gets a null first key part, so it is keyed as (null, Id).
		return (Custom1: Input.Parent?.Id, Custom2: Input.Id);
	}
}


/// <summary>
/// Retrieves possible custom X document attribute values in the current scope.
/// </summary>
public abstract class CustomApiCache2<TParentCache> : CustomApiCache2 where TParentCache : CustomApiCache1
{
	public required TParentCache ParentCache
	{
		protected get; init;
	}


	protected override IAsyncEnumerable<CustomJson> GetValuesAsync( ApiClient ApiClient, UserJson User, LibraryJson Library )
	{
		// One query runs per parent value, filtered by that parent's id. For example, three
		// Custom1 values give three index-2 list requests.
		var Queries = ParentCache.SafeValues.Select( x =>
			ApiClient.Custom.List(
				User.Customer_Id,
				Library.Id,
				CustomIndex,
				x.Id ) with
			{
				PageSize = ApiDefaults.MaxResults
			} );

		return Queries.MergeAsync( Proposed_Concurrency: () => AgentConcurrency.WebRequests );
	}
}


public class Custom1ApiCache : CustomApiCache1
{
	public override int CustomIndex => 1;
}
public class Custom2ApiCache : CustomApiCache2<Custom1ApiCache>
{
	public override int CustomIndex => 2;
}
public class Custom3ApiCache : CustomApiCache1
{
	public override int CustomIndex => 3;
}
public class Custom4ApiCache : CustomApiCache1
{
	public override int CustomIndex => 4;
}
public class Custom5ApiCache : CustomApiCache1
{
	public override int CustomIndex => 5;
}
public class Custom6ApiCache : CustomApiCache1
{
	public override int CustomIndex => 6;
}
public class Custom7ApiCache : CustomApiCache1
{
	public override int CustomIndex => 7;
}
public class Custom8ApiCache : CustomApiCache1
{
	public override int CustomIndex => 8;
}
public class Custom9ApiCache : CustomApiCache1
{
	public override int CustomIndex => 9;
}
public class Custom10ApiCache : CustomApiCache1
{
	public override int CustomIndex => 10;
}
public class Custom11ApiCache : CustomApiCache1
{
	public override int CustomIndex => 11;
}
public class Custom12ApiCache : CustomApiCache1
{
	public override int CustomIndex => 12;
}

public class Custom29ApiCache : CustomApiCache1
{
	public override int CustomIndex => 29;
}

public class Custom30ApiCache : CustomApiCache2<Custom29ApiCache>
{
	public override int CustomIndex => 30;
}
