/*
 * Caches communication related entity frames with no extra filter. Once the base load has filled
 * ById, it indexes those frames by communication id.
 */
using System;
using System.Threading.Tasks;

namespace UniversalMigrator.Storage.InMemory;

public class CommunicationRelatedMatter_Rows : Row_Cache<CommunicationRelatedEntityPacket>
{
	public TreeTable<Frame<CommunicationRelatedEntityPacket>, string, Frame<CommunicationRelatedEntityPacket>> ByCommunication { get; private set; }

	public CommunicationRelatedMatter_Rows(Func<MigrationDbContext> ContextFactory) : base(ContextFactory)
	{
		ByCommunication = [];
	}

	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync();

		// Replaces the empty placeholder set in the constructor, so ByCommunication only reflects
		// data after initialization.
		ByCommunication = ById.Values.ToTreeTable(x => x.Final.Communication.Id, x => x);

	}
}
