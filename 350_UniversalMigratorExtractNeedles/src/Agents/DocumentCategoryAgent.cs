/*
 * Turns each document category row into one document category packet that holds only its id and
 * subject, and only when the document category include option is enabled.
 */
namespace UniversalMigrator.Extract.Needles.Agents;

using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Needles.Legacy;
using UniversalMigrator.Storage;

internal class DocumentCategoryAgent : Agent<DocumentCategory, Include_Any>
{
    public required Include_DocumentCategory Include_DocumentCategory
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentCategory Input, QueryExtractorInputContext InputContext)
    {
        // DocumentFileAgent builds its category reference with the same helper, which lets file
        // packets point at these categories.
        string MyId = GetDocumentCategoryId(Input.Id);
        if (FlagOptions.IsEnabled(Include_DocumentCategory))
        {
            Frame<DocumentCategoryPacket> MyCategory = new Frame<DocumentCategoryPacket>()
                {
                    Original = { Id = MyId, Subject = Input.Subject },
                };
            yield return MyCategory.Create();
        }
    }
}
