using UniversalMigrator.Extract.FileMakerPro.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Agents
{
	/// <summary>
	/// Base for agents that stream one legacy record type from LegacyDb and map it with
	/// MetaResolver.
	/// </summary>
	abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
		where TOptions : class
	{
		public required LegacyDatabase LegacyDb { protected get; init; }

		public required MetaResolver MetaResolver { protected get; init; }

		protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
		{
			return LegacyDb.ListAsync<TData>(Token);
		}

		/// <summary>
		/// Gender and language ids are built with a fixed prefix including VersionMarker, so
		/// changing either prefix changes every generated id.
		/// </summary>
		protected static string GetGenderId(string? Input)
		{
			return Frame.PrefixId($"G_TORRETIA-{VersionMarker}_", Input);
		}

		/// <summary>
		/// Fills the packet's audit fields from its source audit record, as the frames' WithMeta does,
		/// and gives the same packet back (the amendments of promised packets end with it).
		/// </summary>
		protected TPacket WithMeta<TPacket>(TPacket Base, AuditRecord? Source)
			where TPacket : Packet, new()
		{
			return MetaResolver.WithMeta(new Frame<TPacket> { Original = Base }, Source).Original;
		}

		protected static string GetLanguageId(string? Input)
		{
			return Frame.PrefixId($"L_TORRETIA-{VersionMarker}_", Input);
		}
	}
}
