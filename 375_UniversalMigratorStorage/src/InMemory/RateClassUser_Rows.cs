/*
 * Caches rows that tie participants to rate classes. After the base initialization, it indexes
 * them by rate class alone and by rate class then participant.
 */
namespace UniversalMigrator.Storage.InMemory
{
    public class RateClassUser_Rows : Row_Cache<RateClassParticipatingEntityPacket>
    {
        public TreeTable<Frame<RateClassParticipatingEntityPacket>, string, Frame<RateClassParticipatingEntityPacket>> ByRateClass { get; private set; }
        public TreeTable<Frame<RateClassParticipatingEntityPacket>, string, string, Frame<RateClassParticipatingEntityPacket>> ByRateClassByUser { get; private set; }

        public RateClassUser_Rows(
            Func<MigrationDbContext> ContextFactory
            ) : base(ContextFactory)
        {
            ByRateClass = new();
            ByRateClassByUser = new();
        }

        protected override async Task InitializeAsync()
        {
            await base.InitializeAsync();

            ByRateClass = ById.Values.ToTreeTable(x => x.Final.RateClass.Id, x => x);
            // The two key selectors give a nested key, so a row with rate class R1 and participant
            // U7 sits under R1 and then under U7.
            ByRateClassByUser = ById.Values.ToTreeTable(x => x.Final.RateClass.Id, x => x.Final.Participant.Id, x => x);

        }
    }
}
