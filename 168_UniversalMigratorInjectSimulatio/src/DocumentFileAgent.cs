/*
 * Simulates injecting a document-file packet by running checks in order: the file name must be
 * present, the document category id is looked up in DocumentCategories, and the parent is checked
 * against Contacts or Matters. Only if no check throws does it return Accept's result, as an
 * already-completed task.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class DocumentFileAgent : Agent<DocumentFilePacket, Include_DocumentFile>
{
    public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }
    public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }
    public required Map_Id_To_Result<DocumentCategoryPacket, string> DocumentCategories { protected get; init; }
    protected override Task<string> InjectItemAsync(Frame<DocumentFilePacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        Frame<DocumentFilePacket> @this = Input;
        // The value checked is the name joined with its extension, but the member reported on
        // failure is File.Name.
        string dependency1 = Input.Final.File.FileNameAndExtension();
        Require(@this, dependency1, x => x.Final.File.Name);

        StorageAccessExtensions_Class.GetIfPresentOrThrow
        (
            StorageAccess,
            Input,
            DocumentCategories,
            x => x.Final.DocumentCategory.Id,
            x => x.Final.DocumentCategory.Id
        );

        // Parent.Type is passed both as a value and as a selector, alongside both maps, so one
        // call covers either kind of parent.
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
