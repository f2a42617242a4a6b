/*
 * Caches rows that link communications to related entities. Each row is indexed twice, so a caller
 * can go from an entity to its communications or from a communication to its entities.
 */
namespace UniversalMigrator.Storage.InMemory
{
    public class MatterCommunication_Rows : Row_Cache<CommunicationRelatedEntityPacket>
    {
        public ILookup<string, Frame<CommunicationRelatedEntityPacket>> ByMatter { get; private set; }
        public ILookup<string, Frame<CommunicationRelatedEntityPacket>> ByCommunication { get; private set; }

        public MatterCommunication_Rows(
            Func<MigrationDbContext> ContextFactory
            ) : base(ContextFactory)
        {
            this.ByMatter = ILookups<string, Frame<CommunicationRelatedEntityPacket>>.Empty;
            this.ByCommunication = ILookups<string, Frame<CommunicationRelatedEntityPacket>>.Empty;
        }

        protected override async Task InitializeAsync()
        {
            await base.InitializeAsync();

            // Keys use the default ordinal string comparison, and a missing key yields an empty
            // sequence rather than an error.
            ByMatter = ById.Values.ToLookup(x => x.Final.RelatedTo.Id);
            ByCommunication = ById.Values.ToLookup(x => x.Final.Communication.Id);

        }
    }
}
