/*
 * Groups the per-shard Application entries that share one name and finds the entry for a given
 * host. The debugger view shows only the group name, and ToString prints the name and the array.
 */
using System.Text;
using System.Linq;
using System.Collections.Immutable;



namespace UniversalMigrator.Connectivity.NetDocuments;






public record GlobalApplication : DisplayRecord
{
	public required string Name { get; init; }
	public required ImmutableArray<Application> Applications { get; init; }





	/// <summary>
	/// A null shard or a null user host turns into a null argument for the host-name overload.
	/// </summary>
	public Application? ForShard(Shard? Shard) => ForShard(Shard?.UserHost?.HostName);


	/// <summary>
	/// Scans in array order and returns the first application whose host-name text equals the
	/// argument, or null when none does. If two entries share a host, the later one is never
	/// returned.
	/// </summary>
	public Application? ForShard(string? HostName) => Applications
		.Where(x => x.Shard.UserHost.HostName.AsText().Equals(HostName))
		.FirstOrDefault();



	#region Display

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Name);


	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append($"{GetType().Name} {{");
		if (PrintMembers(builder)) { builder.Append(' '); }
		builder.Append('}');
		return builder.ToString();
	}


	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder)) { builder.Append(", "); }
		builder.Append($"{nameof(Name)} = {Name}, {nameof(Applications)} = {Applications.ToString()}");
		return true;
	}

	#endregion
}
