/*
 * Turns input text into a Shard that holds an absolute URI string, and builds full URIs from a
 * shard, a fragment and query pairs.
 */
using System.Text.Json;
namespace UniversalMigrator.Connectivity.MFiles;

using Uri = System.Uri;

public record Shard : DisplayRecord
{
    public required string Uri
	{
        get;
        init;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder (Builder)
		.Data.Add (Uri);
}

public static class ShardExtensions
{
	public static string AbsoluteUri
		(
		this Shard? Shard,
		string Fragment,
		params IEnumerable<(string Parameter, string Value)>? Query
		) =>
        Shard is null
		? ""
		: UriHelper.Uri (Shard.Uri, Fragment, Query);
}

public static class Shards
{
	public static Shard? TryParse (string Input)
	{
		Shard? shard = null;
		foreach (string value in new[] { Input, "https://" + Input })
		if (Uri.TryCreate (value, UriKind.Absolute, out _))
		{
            shard = new () { Uri = value };
            break;
		}
		
		// Null when neither form parses; otherwise Uri holds the exact string that parsed.
		return shard;
	}
}
