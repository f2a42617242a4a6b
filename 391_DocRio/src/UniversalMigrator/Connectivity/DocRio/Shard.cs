using System;

namespace UniversalMigrator.Connectivity.DocRio {
	/// <summary>
	/// The host that answers the organisation lookup.
	/// </summary>
	public record Shard : DisplayRecord
	{
		public required String HostName { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.HostName);
	}

	public static class Shards {
		/// <summary>
		/// The service's host name is not in this repository (like the scheme and paths, it stood in
		/// the hidden text table), so it is blank here.
		/// </summary>
		public static Shard Default { get; } = new Shard { HostName = String.Empty };
	}
}
