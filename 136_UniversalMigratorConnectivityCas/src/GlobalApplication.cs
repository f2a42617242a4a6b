/*
 * Holds a named application with its per-shard Application entries, and finds the entry for a
 * shard by comparing API host names.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace UniversalMigrator.Connectivity.CasePeer;

public record GlobalApplication : DisplayRecord
{
	/// <summary>
	/// This is the record copy constructor used by with-expressions; SetsRequiredMembers lets it
	/// fill Name and Applications without an object initializer.
	/// </summary>
	[SetsRequiredMembers]
	protected GlobalApplication(GlobalApplication original) : base(original)
	{
		this.Name         = original.Name;
		this.Applications = original.Applications;
	}
	public required         string                      Name         { get; init; }
	public required         ImmutableArray<Application> Applications { get; init; }
	/// <summary>
	/// A null shard or null ApiHost passes a null host name on to the overload below.
	/// </summary>
	public Application ForShard(Shard Shard)    => this.ForShard(Shard?.ApiHost?.HostName);

	/// <summary>
	/// Scans in order: with duplicate host names the first entry wins, and default is returned when
	/// none matches.
	/// </summary>
	public Application ForShard(string HostName) =>
		this.Applications
			.Where(x => x.Shard.ApiHost.HostName.AsText().Equals(HostName))
			.FirstOrDefault()
			;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Name);
}
