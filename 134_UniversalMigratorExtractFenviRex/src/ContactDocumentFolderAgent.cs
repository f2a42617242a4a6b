/*
 * Turns each contact document folder from the source API into a folder packet attached to its
 * contact. The packet's relative path is resolved through the same cache that GetItemsAsync
 * enumerates. Ids are prefixed with the contact-folder known id, so they match the folder ids used
 * for contact files and do not collide with other folders that share a source id.
 */
using CYNOVIA.FenviRex;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Extract.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenviRex.Agents;

internal class ContactDocumentFolderAgent : Agent
    <ContactDocumentFolderJson, Include_Any>
{
    public required Include_DocumentFolder Include_DocumentFolder
    {
        protected get;
        init;
    } = null!;

    public required ContactDocumentFolderApiCache Cache
    {
        protected get;
        init;
    } = null!;

    /// <inheritdoc/>
    protected override async IAsyncEnumerable<object> ConvertItemAsync
        (
        ContactDocumentFolderJson Input,
        QueryExtractorInputContext InputContext
        )
    {
        // The prefix keeps these folder ids apart from other document folders that may share the
        // same source id.
        string Id = Frame.AggregateId($"{KnownIds.ContactDocumentFolder}",
            $"{Input.Id}");

        string ParentId = $"{Input.Links?.Participant}";

        string ParentType = MigrationDbContextTables.ContactPacket;

        if (Include_DocumentFolder.IsEnabled(false))
        {
            // The path is resolved from the folder's own id through the cache, the same lookup the
            // file agent makes through a folder link.
            string FolderPath = GetFolderPath(Cache, Input.Id);
            
            Frame<DocumentFolderPacket> Instance = new()
            {
                Original =
                {
                    Id = Id,

                    Folder =
                        { RelativePath = FolderPath },

                    Parent =
                        PolymorphicIds.From(ParentId, ParentType),

                    Created =
                        { At = Input.CreatedTimestamp },

                    Updated =
                        { At = Input.ModifiedTimestamp },
                },

                Source =
                {
                    Content = Serialize(Input),
                },
            };

            // The frame is emitted only when Create returns a non-null result.
            if (Instance.Create() is { } ValidatedItem)
                yield return ValidatedItem;
        }
    }

    /// <inheritdoc/>
    protected override IAsyncEnumerable<ContactDocumentFolderJson>
        GetItemsAsync
        (
        CancellationToken Token = default
        ) =>
        Cache;
}
