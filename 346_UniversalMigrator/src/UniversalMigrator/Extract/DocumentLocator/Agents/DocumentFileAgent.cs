/*
 * Walks a legacy folder tree from a fixed root and streams one frame for each stored file version
 * that has content. For a file, every version's content is loaded, and each non-empty one becomes
 * a packet holding a version URI, an optional cache path and the bytes. For a folder, the walk
 * recurses and carries the virtual path and matter name down. Converting an item passes the frame
 * through unchanged.
 */
using StringResources;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.DocumentLocator.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.DocumentLocator.Agents;

internal class DocumentFileAgent : Agent<Frame, DocumentFileAgentOptions>
{
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Frame Input, QueryExtractorInputContext InputContext) { yield return Input; }
    protected override IAsyncEnumerable<Frame> GetItemsAsync(CancellationToken Token) => Jobs();
    public static string RootFolder => StringTable.GetString48();
    public static long MatterNameDepth => 1;
    /// <summary>
    /// The root walk starts at depth 1, so only the first level of folders names the matter
    /// directly.
    /// </summary>
    protected IAsyncEnumerable<Frame> Jobs() => Jobs(Options.Include_DocumentFile_CachePath, RootFolder, StringTable.GetString3(), MatterNameDepth, StringTable.GetString3());

    protected async IAsyncEnumerable<Frame> Jobs(string? Final_Cache, string DbFolder, string VirtualPath, long Depth, string? Matter)
    {
        // Each listing is fully materialized before the loop, so every level's query finishes
        // before any child queries run.
        foreach (LegacyFileSystemObject Data in await LegacyDb.ListLegacyFileSystemObjectsAsync(DbFolder).ToListAsync().DefaultAwait())
        {
            string Folder = Path.Combine(DbFolder, Data.Name);

            if (Data.Type == Family.File)
            {
                foreach (LegacyFileSystemObjectVersion Source in await LegacyDb.ListLegacyFileSystemObjectVersionAsync(Data.Id).ToListAsync().DefaultAwait())
                {
                    // Versions with null or empty content are skipped, not yielded.
                    if ((await LegacyDb.GetLegacyFileSystemObjectVersionContentAsync(Source.Id).DefaultAwait())?.Content is { Length: > 0 } Binary)
                    {
                        string RelativePath = Modernizer.Adapter(Data.FileName).Replace('\\', Path.DirectorySeparatorChar);
                        string Uri = $"{StringTable.GetString51()}{Source.Id}";

                        // The relative path is appended without inserting a separator, so the
                        // cache path must already end with one.
                        string? Final = Final_Cache is null ? null : $"{Final_Cache}{RelativePath}";

                        yield return new Frame<DocumentFilePacket>(new(Uri, Final, Binary), Matter, $"{VirtualPath}{Data.FileName}");
                    }
                }
            }
            else
            {
                // With a start depth of 1, folder A gets matter "A" at depth 0, and its child B
                // gets "B" at depth -1. A grandchild C then accumulates "B C" and stays at -1.
                string NextMatter = Depth == -1 ? string.IsNullOrWhiteSpace(Matter) ? Data.Name : $"{Matter} {Data.Name}" : Data.Name;
                string NextVirtualPath = $"{VirtualPath}{Data.Name}{StringTable.GetString51()}";

                await foreach(Frame Frame in Jobs(Final_Cache, Data.Id, NextVirtualPath, Depth == -1 ? Depth : Depth - 1, NextMatter).ConfigureAwait(false))
                {
                    // Each enclosing level overwrites this again on the way out, so a frame ends
                    // up with the virtual path of its top-level folder.
                    Frame.InputName = NextVirtualPath;
                    yield return Frame;
                }
            }
        }
    }
}
