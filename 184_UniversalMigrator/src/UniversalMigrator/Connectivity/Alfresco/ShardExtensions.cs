/*
 * Builds a shard host's absolute URI from a fragment and query requests, or an empty string when
 * the host is null.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public static class ShardExtensions
{
	extension(ShardHost This)
	{
		public string AbsoluteUri(string Fragment, params IEnumerable<ArgRequest>? Query)
		{
			var url = string.Empty;
			if (This is not null)
			{
				// Skips a null query and null requests, flattening each request's args into one
				// list.
				var args = (Query ?? []).WhereIsNotNull()
					.SelectMany(x => x.GetArgs()!)
					.ToList();
				url = This.AbsoluteUri(Fragment, args);
			}

			return url;
		}
	}
}
