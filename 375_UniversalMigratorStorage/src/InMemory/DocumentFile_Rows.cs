/*
 * Caches document file rows and, once the base initialization has been awaited, indexes them by
 * owning matter and then by folder path within each matter. Both properties start as Empty
 * placeholders and are replaced together in InitializeAsync.
 */
namespace UniversalMigrator.Storage.InMemory
{
    public class DocumentFile_Rows : Row_Cache<DocumentFilePacket>
    {
        public ILookup<string, Frame<DocumentFilePacket>> ByMatter { get; private set; }
        public ImmutableDictionary<string, ILookup<string,Frame<DocumentFilePacket>>> ByMatterThenFolder { get; private set; }

        public DocumentFile_Rows(
            Func<MigrationDbContext> ContextFactory
            ) : base(ContextFactory)
        {
            this.ByMatter = ILookups<string, Frame<DocumentFilePacket>>.Empty;
            this.ByMatterThenFolder = ImmutableDictionary<string, ILookup<string, Frame<DocumentFilePacket>>>.Empty;
        }

        protected override async Task InitializeAsync()
        {
            await base.InitializeAsync();

            ByMatter = ById.Values.ToLookup(x => x.Final.Parent.Id);
            // Folder keys ignore case, so two files under matter M1 with paths Docs and docs share
            // one inner group.
            ByMatterThenFolder = ByMatter
                .Select(x => new { x, child = new { x.Key, Lookup = x.ToLookup(a => a.Final.Folder.RelativePath, StringComparer.InvariantCultureIgnoreCase) } })
                .Select(a => a.child)
                .ToImmutableDictionary(x => x.Key, x => x.Lookup);
        }
    }
}
