/*
 * Converts each DocumentCategory row into a DocumentCategoryPacket carrying its derived id and
 * subject. Nothing is yielded when the flag check fails or the derived id is null or empty.
 */
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.InsZoom.Agents;

[UsedImplicitly]
internal class DocumentCategoryAgent : Agent<DocumentCategory, Include_Any>
{
    public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        DocumentCategory Input,
        QueryExtractorInputContext InputContext)
    {
        var documentCategoryId = GetDocumentCategoryId(Input.Id);
        // The id check skips categories for which GetDocumentCategoryId yields null or empty, so
        // no packet is ever written without an id.
        if (FlagOptions.IsEnabled(Include_DocumentCategory, false) && documentCategoryId.IsNotNullOrEmpty())
        {
            var frame = new Frame<DocumentCategoryPacket>();
            Packet obj = frame.Original;
            obj.Id = documentCategoryId;
            // The frame's Original is cast back from Packet so the category-specific Subject can
            // be set.
            DocumentCategoryPacket obj2 = (DocumentCategoryPacket)obj;
            obj2.Subject = Input.Subject;
            yield return frame.WithMeta(Input, TargetTimeZone).CreateIfValid();
        }
    }
}
