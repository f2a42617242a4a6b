/*
 * Parses a shard from a URI or bare server name; Parse throws where TryParse returns null.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public static class Shards
{
	extension(Shard)
	{
		public static Shard Parse(string Input)
			=> TryParse(Input) ?? throw new UriFormatException("Invalid Alfresco shard: expected a server name or webpage address");

		public static Shard? TryParse(string Input)
		{
			Shard? result = null;
			// Input is tried as-is first; a bare server name has no authority that way, so the
			// alfresco-prefixed form is tried next.
			foreach (var input in new[] { Input, "alfresco://" + Input })
			{
				if (Uri.TryCreate(input, UriKind.Absolute, out var uri) && uri.Authority.IsNotBlank())
				{
					result = new Shard
					{
						Name = uri.Authority,
						ApiHost = ShardHosts.Create(uri.Scheme, uri.Authority),
					};
					break;
				}
			}

			return result;
		}
	}
}
