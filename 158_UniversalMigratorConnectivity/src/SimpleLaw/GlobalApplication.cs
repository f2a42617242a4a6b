/*
 * Groups per-shard Application entries under one name and picks the entry whose shard host name
 * matches the given host.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.SimpleLaw;

public record GlobalApplication : DisplayRecord
{
	public string Name { get; init; } = "";
	public ImmutableArray<Application> Applications { get; init; } = ImmutableArray<Application>.Empty;

	public Application? ForShard(Shard? Shard) => ForShard(Shard?.HostName);

	public Application? ForShard(string? HostName)
	{
		var application = Applications.Where(x => x.Shard.HostName.AsText().Equals(HostName)).FirstOrDefault();
		// If no shard matches, the first application is used; the result is null only when
		// Applications is empty.
		application ??= Applications.FirstOrDefault();

		return application;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data
		.Add(Name);
}
