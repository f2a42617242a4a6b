/*
 * A named set of Applications, from which one is picked per shard by comparing its API host name
 * with the given host name.
 */
namespace UniversalMigrator.Connectivity.Lawmatics
{
	public record GlobalApplication : DisplayRecord
	{
		public required string Name { get; init; }
		
		public required ImmutableArray<Application> Applications { get; init; }
		
		public Application ForShard(Shard Shard)
		{
			return ForShard(Shard?.Api?.HostName);
		}
		
		public Application ForShard(string HostName)
		{
			// When several applications share a host name, the first one wins.
			return Applications.Where(x => x.Shard.Api.HostName.AsText().Equals(HostName)).FirstOrDefault();
		}
		
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
		}
    }
}
