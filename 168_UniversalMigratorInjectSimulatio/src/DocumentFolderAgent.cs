/*
 * Simulates injecting a document-folder packet. It first rejects a folder path that is blank or
 * equal to FolderNames.EmptyFolderName. It then looks up the document category id in
 * DocumentCategories and checks the parent against Contacts or Matters. Only if nothing throws is
 * Accept's result returned as an already-completed task.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class DocumentFolderAgent : Agent<DocumentFolderPacket, Include_DocumentFolder>
{
    public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }
    public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }
    public required Map_Id_To_Result<DocumentCategoryPacket, string> DocumentCategories { protected get; init; }
    protected override Task<string> InjectItemAsync(Frame<DocumentFolderPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        bool c8 = Input.Final.Folder.RelativePath.IsBlank();
        bool c6 = Input.Final.Folder.RelativePath == FolderNames.EmptyFolderName;
        // Either bad path throws the InvalidValue exception, naming RelativePath, so the lookups
        // below never run for that folder.
        if (c8 || c6) throw StorageAccess.InvalidValue(Input, Input.Final.Folder.RelativePath, x => x.Final.Folder.RelativePath);
        StorageAccessExtensions_Class.GetIfPresentOrThrow
        (
            StorageAccess,
            Input,
            DocumentCategories,
            x => x.Final.DocumentCategory.Id,
            x => x.Final.DocumentCategory.Id
        );

        // Parent.Type is passed both as a value and as a selector, alongside both maps, as in the
        // file agent.
        RequireContactOrMatter
        (
            Input,
            Contacts,
            Matters,
            x => x.Final.Parent.Id,
            x => x.Final.Parent.Id,
            Input.Final.Parent.Type,
            x => x.Final.Parent.Type
        );

        return Task.FromResult(Accept(Input));
    }
}
