/*
 * CaptionApiCache loads the customer's captions for the scoped library, keyed by locale and id.
 * CaptionApiCache_ById re-indexes those captions by id alone, reading from the first cache instead
 * of calling the API again.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.IManageWork;


namespace UniversalMigrator.Common.IManageWork.Caching;


public class CaptionApiCache : ApiLookup<(CaptionLocale Locale, string Id), CaptionJson, CaptionJson>
{
	protected override ( CaptionLocale Locale, string Id ) GetId( CaptionJson Input )
	{
		// Captions are unique by (Locale, Id).

		return (Input.Locale, Input.Id);
	}


	protected override IAsyncEnumerable<CaptionJson> GetValuesAsync( ApiClient ApiClient, UserJson User, LibraryJson Library )
	{
		return ApiClient.Captions.GetQuery(
			User.Customer_Id,
			Library.Id );
	}
}

public class CaptionApiCache_ById : AsyncLookup<string, CaptionJson>
{
	public required CaptionApiCache Cache
	{
		protected get; init;
	}


	/// <summary>
	/// Ids that differ only in case map to the same key, and the same Id in different locales also
	/// shares one key.
	/// </summary>
	protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;


	protected override string GetId( CaptionJson Input )
	{
		return Input.Id;
	}


	protected override IAsyncEnumerable<CaptionJson> GetValuesAsync()
	{
		// The first cache is itself the async sequence of captions.
		return Cache;
	}
}
