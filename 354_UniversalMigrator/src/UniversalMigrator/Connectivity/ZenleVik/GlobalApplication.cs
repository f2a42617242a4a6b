/*
 * Names a global application and holds its per-shard Application entries, finding the entry whose
 * shard API host name matches a given shard or host name.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ZenleVik
{
	public record GlobalApplication : DisplayRecord
	{
		public required string Name { get; init; }
		public required ImmutableArray<Application> Applications { get; init; }

		//	Shard

		public Application? ForShard(Shard? Shard) => ForShard(Shard?.ApiHost?.HostName);

		/// <summary>
		/// Uses string equality on AsText, so a null HostName, which comes from a null Shard or
		/// ApiHost, matches nothing; the first match or null is returned.
		/// </summary>
		public Application? ForShard(string? HostName) =>
			Applications.Where(x => x.Shard.ApiHost.HostName.AsText().Equals(HostName)).FirstOrDefault();

		//	DisplayRecord
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
	}
}
