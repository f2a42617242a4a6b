/*
 * Maps each legacy document category row to one document category packet, keeping its id as text
 * and copying its subject.
 */
using System.Collections.Generic;
using System.Runtime;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TrialWorks.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TrialWorks.Agents;

class DocumentCategoryAgent_DocCategories : Agent<DocumentCategory_DocCategories, Include_DocumentCategory>
{
    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentCategory_DocCategories Input, QueryExtractorInputContext InputContext)
    {
        // String interpolation renders Input.Id in its default string form, whatever its type.
        yield return new Frame<DocumentCategoryPacket>
        {
            Original =
            {
                Id = $"{Input.Id}",
                Subject = Input.Subject
            }
        }
        .Create();
    }

}
