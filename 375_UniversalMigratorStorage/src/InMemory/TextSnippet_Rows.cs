/*
 * Holds cached TextSnippetPacket rows and adds nothing to the base row cache.
 */
namespace UniversalMigrator.Storage.InMemory
{
    public class TextSnippet_Rows : Row_Cache<TextSnippetPacket>
    {
        public TextSnippet_Rows(
            Func<MigrationDbContext> ContextFactory
            ) : base(ContextFactory)
        {
        }
    }
}
