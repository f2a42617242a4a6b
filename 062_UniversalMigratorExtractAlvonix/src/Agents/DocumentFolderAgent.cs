/*
 * Emits folder packets for legacy contact and matter document folders. Items are read from the
 * same cache type that the file agents use to resolve folder paths. Each folder's id joins a
 * subclass prefix with its row id, and its path is looked up from its own id. Each subclass
 * supplies the prefix and the parent link.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Alvonix.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Agents;

internal abstract class DocumentFolderAgent<TItem, TCache> : Agent<TItem, Include_Any>
    where TItem : DocumentFolder
    where TCache : Cache<TItem>
{
    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }

    public required TCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TItem Input, QueryExtractorInputContext InputContext)
    {
        // The prefix is the same doc folder constant the matching file agent uses, so folder and
        // file ids follow the same pattern.
        var Id = Frame.AggregateId([GetPrefix(), $"{Input.Id}"]);

        if (Include_DocumentFolder.IsEnabled())
        {
            var (Type, ParentId) = GetParent(Input);
            // Looks up the folder's own Id, while file agents look up their ParentFolderId, so a
            // file's path matches its folder's path.
            var FolderName = GetFolderName<TItem, TCache>(Input.Id, Cache);

            var Result = new Frame<DocumentFolderPacket>()
            {
                Original =
                {
                    Id = Id,
                    Folder =
                    {
                        RelativePath = FolderName,
                    },
                    Parent = PolymorphicIds.From(Type, ParentId)
                }
            }.Create();

            yield return Result;
        }
    }

    protected abstract string GetPrefix();
    protected abstract (string Type, string Id) GetParent(TItem Input);

    protected override IAsyncEnumerable<TItem> GetItemsAsync(CancellationToken Token)
    {
        // The cache itself is the item source, so the folders emitted are exactly the ones file
        // agents can resolve.
        return Cache;
    }
}


/// <summary>
/// Pairs with DocumentFileAgent_ForContact through the shared prefix and cache type.
/// </summary>
internal class DocumentFolderAgent_ForContact : DocumentFolderAgent<DocumentFolder_ForContact, DocumentFolder_ForContact_Cache>
{
    protected override string GetPrefix()
    {
        return CerenadeLegacy.DocFolder_Contacts_ForContactClient;
    }

    protected override (string Type, string Id) GetParent(DocumentFolder_ForContact Input)
    {
        return ($"{Input.ContactId}", MigrationDbContextTables.ContactPacket);
    }
}

/// <summary>
/// Pairs with DocumentFileAgent_ForMatter in the same way, sharing the matter prefix and cache
/// type.
/// </summary>
internal class DocumentFolderAgent_ForMatter : DocumentFolderAgent<DocumentFolder_ForMatter, DocumentFolder_ForMatter_Cache>
{
    protected override string GetPrefix()
    {
        return CerenadeLegacy.DocFolder_Matters_ForMatter;
    }

    protected override (string Type, string Id) GetParent(DocumentFolder_ForMatter Input)
    {
        return ($"{Input.MatterId}", MigrationDbContextTables.MatterPacket);
    }
}
