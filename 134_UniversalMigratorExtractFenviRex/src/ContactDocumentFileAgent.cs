using CYNOVIA.FenviRex;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Extract.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenviRex.Agents;

internal class ContactDocumentFileAgent : Agent
    <ContactDocumentFileJson, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile
    {
        protected get;
        init;
    } = null!;

    public required Include_DocumentFileVersion_Latest
        Include_DocumentFileVersion_Latest
    {
        protected get;
        init;
    } = null!;
    
    public required Include_DocumentContent_CachePath Include_DocumentContent
    {
        protected get;
        init;
    } = null!;

    public required ContactDocumentFileApiQuery Cache
    {
        protected get;
        init;
    } = null!;

    public required ContactDocumentFolderApiCache Folders
    {
        protected get;
        init;
    } = null!;

    /// <inheritdoc/>
    protected override IAsyncEnumerable<ContactDocumentFileJson>
        GetItemsAsync
        (
        CancellationToken Token = default
        ) =>
        Cache;
}
