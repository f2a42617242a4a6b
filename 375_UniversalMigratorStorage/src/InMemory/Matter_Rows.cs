/*
 * Caches matter rows and builds five lookup tables from them after the base initialization has
 * been awaited. The tables are keyed by client contact id, by reference code and by description,
 * and the last two each come in exact and case-insensitive forms. Every table maps a key taken
 * from the row's Final packet to the row's frame.
 */
namespace UniversalMigrator.Storage.InMemory
{
    public class Matter_Rows : Row_Cache<MatterPacket>
    {
        public TreeTable<Frame<MatterPacket>, string, Frame<MatterPacket>> ByClientId { get; private set; }
        public TreeTable<Frame<MatterPacket>, string, Frame<MatterPacket>> ByDisplayNumber { get; private set; }
        public TreeTable<Frame<MatterPacket>, string, Frame<MatterPacket>> ByDisplayNumber_CaseInsensitive { get; private set; }
        public TreeTable<Frame<MatterPacket>, string, Frame<MatterPacket>> ByDescription { get; private set; }
        public TreeTable<Frame<MatterPacket>, string, Frame<MatterPacket>> ByDescription_CaseInsensitive { get; private set; }

        public Matter_Rows(
            Func<MigrationDbContext> ContextFactory
            ) : base(ContextFactory)
        {
            ByClientId = new();
            ByDisplayNumber = new();
            ByDisplayNumber_CaseInsensitive = new();
            ByDescription = new();
            ByDescription_CaseInsensitive = new();
        }

        protected override async Task InitializeAsync()
        {
            await base.InitializeAsync();

            ByClientId = this.ById.Values.ToTreeTable(x => x.Final.ClientContact.Id, x => x);

            ByDisplayNumber = ById.Values.ToTreeTable(x => x.Final.ReferenceCode, x => x);
            // With InvariantCultureIgnoreCase, a search for ab-100 matches a matter whose
            // ReferenceCode is AB-100, which the table on the line above would not.
            ByDisplayNumber_CaseInsensitive = ById.Values.ToTreeTable(x => x.Final.ReferenceCode, StringComparer.InvariantCultureIgnoreCase, x => x);

            ByDescription = ById.Values.ToTreeTable(x => x.Final.Description, x => x);
            ByDescription_CaseInsensitive = ById.Values.ToTreeTable(x => x.Final.Description, StringComparer.InvariantCultureIgnoreCase, x => x);
        }
    }
}
