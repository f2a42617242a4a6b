/*
 * Models a named pair of API and web host names and builds absolute HTTPS addresses by putting a
 * shard's host in front of a relative path. A static holder supplies two preset shards, one with
 * empty hosts and one with fixed hosts.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Honeybook;

public record Shard : DisplayRecord
{
	/// <summary>
	/// Record equality compares this type, so a Shard equals only objects that report exactly the
	/// Shard type.
	/// </summary>
	protected override Type EqualityContract => typeof ( Shard );

	public required string Name { get; init; }
	public required string ApiHostName { get; init; }
	public required string WebHostName { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name)
			.Postfix.Add(ApiHostName);
}

public static class ShardExtensions
{
	public static string ApiUri(
		this Shard This,
		string RelativeUri) =>
		"https://" + This.ApiHostName + RelativeUri;

	public static string WebUri(
		this Shard This,
		string RelativeUri) =>
		"https://" + This.WebHostName + RelativeUri;
}

public static class Shards
{
	public static Shard None { get; }
	public static Shard Default { get; }


	static Shards()
	{
		None =
			new Shard
			{
				Name = "Unknown",
				ApiHostName = string.Empty,
				WebHostName = string.Empty
			};

		Default =
			new Shard
			{
				Name = "Default",
				ApiHostName = "api.honeybook.com",
				WebHostName = "app.honeybook.com"
			};
	}

}
