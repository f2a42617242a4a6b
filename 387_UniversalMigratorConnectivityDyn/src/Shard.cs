/*
 * Models a shard as a name plus host name, with two fixed instances built once in the static
 * constructor and a parser that turns a URL or bare host into a shard. The debugger display shows
 * the name, then the host name as a postfix.
 */
namespace UniversalMigrator.Connectivity.DynamicsBase;

public record Shard : DisplayRecord
{
	public required string Name { get; init; }
	public required string HostName { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder: Builder).Data.Add(Name).Postfix.Add(HostName);
	}
}

public static class Shards
{
	static Shards()
	{
		None = new Shard{ Name = "none", HostName = "None" };
		Default = new Shard{ Name = "sampleorg", HostName = "sampleorg.api.crm.example" };
	}

	public static Shard? TryParse(string? Input)
	{
		Shard? Output = null;

		foreach (string UriText in new[] { Input, $"https://{Input}" })
		{
			if (!System.Uri.TryCreate(uriString: UriText, uriKind: UriKind.Absolute,
				    result: out Uri? Uri)) continue;
			// Name and HostName both take the host, so scheme, port and path are dropped.
			Output = new Shard { HostName = Uri.Host, Name = Uri.Host };

			break;
		}

		return Output;
	}
	public static bool IsShard(Dictionary<string, string> Input)
	{
		bool Output = true;

		// Starts true and is ANDed once per required key; with the single key "shard", the result
		// is true only if some key matches it exactly after AsText.
		foreach (string ShardMetadataKey in new[] { "shard" })
			Output &= Input.Keys.Where(predicate: x => x.AsText().Equals(ShardMetadataKey))
				.Any();

		return Output;
	}

	public static Shard None { get; }

	public static Shard Default { get; }
}
