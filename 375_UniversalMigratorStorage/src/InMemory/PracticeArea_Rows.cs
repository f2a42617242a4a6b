/*
 * Holds cached PracticeAreaPacket rows and adds nothing to the base row cache.
 */
namespace UniversalMigrator.Storage.InMemory
{
    public class PracticeArea_Rows : Row_Cache<PracticeAreaPacket>
    {
        public PracticeArea_Rows(
            Func<MigrationDbContext> ContextFactory
            ) : base(ContextFactory)
        {
        }
    }
}
