using System.Text;

namespace UniversalMigrator.Connectivity.CosmoLex;
/// <summary>
/// Represents a CosmoLex shard
/// </summary>
public record Shard : DisplayRecord
{
	/// <summary>
	/// Equality is limited to Shard, so two shards with the same Name and HostName are equal only
	/// if both are exactly Shard.
	/// </summary>
	protected override Type EqualityContract => typeof(Shard);

	/// <summary>
	/// The name of the shard
	/// </summary>
	/// <remarks>Defaults to an empty string</remarks>
	public string Name { get; init; } = String.Empty;

	/// <summary>
	/// The host name of the shard
	/// </summary>
	/// <remarks>Defaults to an empty string</remarks>
	public string HostName { get; init; } = String.Empty;

	/// <summary>
	/// Shows the name as data and the host name as postfix, so an empty HostName leaves the postfix
	/// blank.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
	{
		return base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Name).Postfix.Add(HostName);
	}

	public override string ToString()
	{
		var i = new StringBuilder();
		i.Append($"{nameof(Shard)}");
		i.Append(" { ");
		if( PrintMembers(i) ) i.Append(' ');
		i.Append('}');
		return i.ToString();
	}

	protected override bool PrintMembers( StringBuilder builder )
	{
		if( base.PrintMembers(builder) ) builder.Append(", ");
		builder.Append("Name = ");
		// The cast to object keeps null and empty alike as no text, so the output format stays
		// stable.
		builder.Append((object?)Name);
		builder.Append(", HostName = ");
		builder.Append((object?)HostName);
		return true;
	}
}

/// <summary>
/// Defines application&apos;s shards
/// </summary>
public static class Shards
{
	/// <summary>
	/// [0] None
	/// </summary>
	public static Shard None { get; } = new() {
		Name = "[0] None"
	};

	/// <summary>
	/// [1] App_CosmoLex
	/// </summary>
	public static Shard App_CosmoLex { get; } = new() {
		Name = "[1] App_CosmoLex",
		HostName = "app.cosmolex.com"
	};

	/// <summary>
	/// [2] App_RocketMatterNextGen
	/// </summary>
	public static Shard App_RocketMatterNextGen { get; } = new() {
		Name = "[2] App_RocketMatterNextGen",
		HostName = "app.rocketmatter.com"
	};
}
