/*
 * Caches communication participant frames whose participant is a contact packet, and indexes them
 * by communication id. ContextData narrows the base query before rows are loaded, and
 * InitializeAsync builds the index from the loaded ById values after the base load finishes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace UniversalMigrator.Storage.InMemory;

public class CommunicationParticipatingContact_Rows : Row_Cache<CommunicationParticipatingEntityPacket>
{
	public TreeTable<Frame<CommunicationParticipatingEntityPacket>, string, Frame<CommunicationParticipatingEntityPacket>> ByCommunication { get; private set; }

	public CommunicationParticipatingContact_Rows(Func<MigrationDbContext> ContextFactory) : base(ContextFactory)
	{
		// Starts empty so the property is never null before InitializeAsync replaces it.
		ByCommunication = [];
	}

	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync();

		ByCommunication = ById.Values.ToTreeTable(x => x.Final.Communication.Id, x => x);
	}

	protected override IQueryable<Frame<CommunicationParticipatingEntityPacket>> ContextData(MigrationDbContext Context)
		=> base.ContextData(Context).Where(x => x.Final.Participant.Type == MigrationDbContextTables.ContactPacket);
}
